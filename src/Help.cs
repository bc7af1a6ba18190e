/*
 * Portrait-only screen whose Back handler plays a click through the Sound object's SoundManager,
 * then starts loading the Meni scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Help : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        Screen.orientation = ScreenOrientation.Portrait;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}



    public void Back()
    {
      
       StartCoroutine(PromenaScene("Meni"));
    }


    IEnumerator PromenaScene(string naziv)
    {
        // Sound is found by name, so the scene must contain it.
        GameObject.Find("Sound").GetComponent<SoundManager>().PlayClick();
        Application.LoadLevelAsync(naziv);
        yield return null;
    }
}
