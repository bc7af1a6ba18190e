/*
 * Drives the setup scene where players enter drinks or names. Start logs the screen to analytics,
 * begins loading an interstitial that Update shows once, and rebuilds one numbered row for each
 * count in drinkNum. The increment and decrement buttons add or remove rows within fixed limits,
 * keeping NUMBER_OF_DRINKS and the drinkNum label in step. StartGame will not continue until every
 * row has text. Once they all do, it saves the DRINKS object, which outlives scene loads, and
 * moves to Ucitavanje.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

public class Podesavanje : MonoBehaviour
{
	//podesavanja za glavnu scenu
	public GoogleAnalyticsV3 googleAnalytics;

	/// <summary>
	/// Set once the interstitial has been shown, so Update does not show it again on every later
	/// frame.
	/// </summary>
	private bool adShow = false;
	private string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
	InterstitialAd interstitial;
	AdRequest request;

	int NUMBER_OF_DRINKS = 5;
	void Start ()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		googleAnalytics.StartSession();
		googleAnalytics.LogScreen("DRINKO_"+Application.loadedLevelName);
		googleAnalytics.DispatchHits();
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();	
		// Load the interstitial with the request.
		interstitial.LoadAd(request);

		if (GameObject.Find("Sound")) {
			GameObject.Find ("Sound").GetComponent<SoundManager> ().CheckZvuk ();
		}
		// Keeps DRINKS alive after the scene changes, so it outlives the switch that StartGame
		// triggers.
		DontDestroyOnLoad(GameObject.Find("DRINKS"));

		// Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
		// and only the old rows are removed, not the ones added below.
		for (int i = 0; i < GameObject.Find("DrinkPanel").transform.FindChild("Scroll").childCount; ++i) {
				Destroy(GameObject.Find("DrinkPanel").transform.FindChild("Scroll").GetChild(i).gameObject);
		}

		// drinkNum must hold an integer, or int.Parse throws and the rows are not built.
		int brojac = int.Parse (GameObject.Find ("drinkNum").GetComponent<UnityEngine.UI.Text> ().text);
		for (int i = 0; i < brojac; ++i) {			
			GameObject obj =  (GameObject)(Instantiate(Resources.Load("Drink")));
			obj.transform.SetParent(GameObject.Find("DrinkPanel").transform.FindChild("Scroll").transform);
			obj.name = "drink" + (i+1);
			// Zero-pads the label, so row 3 shows 03. and row 12 shows 12.
			if (i + 1 < 10) {
				obj.transform.FindChild ("RDB").GetComponent<UnityEngine.UI.Text> ().text = "0" + (i + 1) + ".";
			} else {
				obj.transform.FindChild ("RDB").GetComponent<UnityEngine.UI.Text> ().text = (i + 1) + ".";
			}
		}
	}
	void Update(){
		if(!adShow && interstitial.IsLoaded()){
			adShow = true;
			interstitial.Show();
		}
	}
	void OnDestroy(){
		interstitial.Destroy();
	}

	public void Back(){
		GameObject.Find ("Sound").GetComponent<SoundManager> ().PlayClick ();
		StartCoroutine (PromenaScene ("Meni"));
	}
	public void StartGame(){
		bool nestaNijeUneto = false;
		for(int i = 0; i < NUMBER_OF_DRINKS; i++){
			// Spaces are stripped first, so a row holding only spaces counts as empty: its input
			// is cleared and the warning placeholder is shown.
			if(GameObject.Find("drink" + (i+1)).transform.FindChild("InputField").transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text.Replace(" ", string.Empty).Length == 0){
				GameObject.Find("drink" + (i+1)).transform.FindChild("InputField").GetComponent<UnityEngine.UI.InputField>().text = string.Empty;
				GameObject.Find("drink" + (i+1)).transform.FindChild("InputField").transform.FindChild("Placeholder").GetComponent<UnityEngine.UI.Text>().text = "YOU MUST ENTER BEVERAGE OR PLAYER NAME";
				nestaNijeUneto = true;
			}			
		}
		if(!nestaNijeUneto){
			// Integer Random.Range excludes its upper bound, so the stored value is 5, 6 or 7.
			PlayerPrefs.SetInt("VUDrinkoCom",UnityEngine.Random.Range(5,8));
			GameObject.Find("DRINKS").GetComponent<DrinksObject>().Save();
			StartCoroutine (PromenaScene ("Ucitavanje"));
		}
	}
	/// <summary>
	/// Starts the async load and yields a single frame. The coroutine does not wait for the load to
	/// finish.
	/// </summary>
	IEnumerator PromenaScene(string naziv){
		Application.LoadLevelAsync (naziv);
		yield return null;
	}

	public void DecrementDrinkNum(){
		GameObject.Find ("Sound").GetComponent<SoundManager> ().PlayClick ();
		// Removes the last row only while more than two exist. With 3 rows the last one goes and 2
		// remain; at 2 nothing changes.
		if (GameObject.Find ("DrinkPanel").transform.FindChild ("Scroll").childCount > 2) {
			NUMBER_OF_DRINKS--;
			Destroy (GameObject.Find ("DrinkPanel").transform.FindChild ("Scroll").GetChild (GameObject.Find ("DrinkPanel").transform.FindChild ("Scroll").childCount - 1).gameObject);
			GameObject.Find ("drinkNum").GetComponent<UnityEngine.UI.Text> ().text = "" + NUMBER_OF_DRINKS;
		}
	}

	public void IncrementDrinkNum(){
		GameObject.Find ("Sound").GetComponent<SoundManager> ().PlayClick ();
		// Caps the list at 15 rows. The name drinkN matches the name that StartGame looks up for
		// each row.
		if (NUMBER_OF_DRINKS < 15) {
			NUMBER_OF_DRINKS++;
			GameObject obj =  (GameObject)(Instantiate(Resources.Load("Drink")));
			obj.transform.SetParent(GameObject.Find("DrinkPanel").transform.FindChild("Scroll").transform);
			obj.name="drink"+NUMBER_OF_DRINKS;
			if (NUMBER_OF_DRINKS < 10) {
				obj.transform.FindChild ("RDB").GetComponent<UnityEngine.UI.Text> ().text = "0" + NUMBER_OF_DRINKS + ".";
			} else {
				obj.transform.FindChild ("RDB").GetComponent<UnityEngine.UI.Text> ().text = "" + NUMBER_OF_DRINKS + ".";
			}

			GameObject.Find ("drinkNum").GetComponent<UnityEngine.UI.Text> ().text = "" + NUMBER_OF_DRINKS;
		}
	}

	public void CallSoundChange(){
		GameObject.Find ("Sound").GetComponent<SoundManager> ().ChangeZvuk ();
	}
}
