/*
 * Sound controller that persists across scenes and keeps its on/off state in PlayerPrefs under
 * VUDrinkoZvuk, where 1 means on. CheckZvuk and ChangeZvuk keep the sprite of the "sound" image in
 * line with that state. Each Play method plays one AudioSource by index, and only while sound is
 * on.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	private bool active = true, zvuk = true;

	public void Start()
	{
		// Survives scene loads, so later scenes can still find it by the name Sound.
		DontDestroyOnLoad(gameObject);
	}

	public void CheckZvuk(){
		if(PlayerPrefs.GetInt("VUDrinkoZvuk") == 1){
			GameObject.Find("sound").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite> ("sound");
		}else{
			GameObject.Find("sound").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite> ("nosound");
		}
	}

	public void ChangeZ(){
		ChangeZvuk ();
		Debug.Log ("Change "+PlayerPrefs.GetInt("VUDrinkoZvuk"));
	}
	public bool ChangeZvuk(){
		// Toggles the stored flag. A value of 1 becomes 0 and the method returns false. Anything
		// else, including an unset key read as 0, becomes 1 and the method returns true.
		zvuk = PlayerPrefs.GetInt("VUDrinkoZvuk") != 1;
		if(PlayerPrefs.GetInt("VUDrinkoZvuk") == 1 || !zvuk){
			PlayerPrefs.SetInt("VUDrinkoZvuk",0);
			GameObject.Find("sound").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite> ("nosound");
		}else{
			PlayerPrefs.SetInt("VUDrinkoZvuk",1);
			GameObject.Find("sound").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite> ("sound");
		}
		return zvuk;
	}
	/// <summary>
	/// Each Play method picks one of this object's AudioSource components by its order: 0 glass, 1
	/// poll, 2 click, 3 win.
	/// </summary>
	public void PlayClick(){
		Debug.Log ("PLAY Click"+PlayerPrefs.GetInt("VUDrinkoZvuk"));
		if (PlayerPrefs.GetInt ("VUDrinkoZvuk") == 1) {
			this.gameObject.GetComponents<AudioSource> () [2].Play ();
		}
	}

	public void PlayGlass(){
		Debug.Log ("PLAY Glass"+PlayerPrefs.GetInt("VUDrinkoZvuk"));

		if (PlayerPrefs.GetInt ("VUDrinkoZvuk") == 1) {
			this.gameObject.GetComponents<AudioSource> () [0].Play ();
		}
	}
	public void PlayPoll(){
		Debug.Log ("PLAY Poll"+PlayerPrefs.GetInt("VUDrinkoZvuk"));

		if(PlayerPrefs.GetInt("VUDrinkoZvuk") == 1){
			this.gameObject.GetComponents<AudioSource> () [1].Play ();
		}
	}
	public void PlayWin(){
		Debug.Log ("PLAY Poll"+PlayerPrefs.GetInt("VUDrinkoZvuk"));

		if(PlayerPrefs.GetInt("VUDrinkoZvuk") == 1){
			this.gameObject.GetComponents<AudioSource> () [3].Play ();
		}
	}

}
