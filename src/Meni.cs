using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// Main menu; portrait, logs the screen view and applies the saved sound setting.
/// </summary>
public class Meni : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;
 
    // Use this for initialization
	void Start ()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        googleAnalytics.StartSession();
        // Log a screen view.
        googleAnalytics.LogScreen("DRINKO_" + Application.loadedLevelName);
        // Send all data gathered from the above commands to Google Analytics.
        googleAnalytics.DispatchHits();
        GameObject.Find("Sound").GetComponent<SoundManager>().CheckZvuk();
	}
	
	// Update is called once per frame
	void Update ()
    {


    }




    /// <summary>
    /// Scene name comes from the UI button that calls this.
    /// </summary>
    public void PromeniScenu(string naziv)
    {
        StartCoroutine(PromenaScene(naziv));
    }



    IEnumerator PromenaScene(string naziv)
    {
        GameObject.Find("Sound").GetComponent<SoundManager>().PlayClick();
        Application.LoadLevelAsync(naziv);
        yield return null;
    }



    public void Exit()
    {
        Application.Quit();
    }
}
