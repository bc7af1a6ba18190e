/*
 * Loading step that, on start, plays a click through the persistent Sound object and loads Igra
 * asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ucitavanje : MonoBehaviour {
	

	void Start() {
		StartCoroutine (PromenaScene ("Igra"));
	}
	IEnumerator PromenaScene(string naziv){
		GameObject.Find ("Sound").GetComponent<SoundManager> ().PlayClick ();
		Application.LoadLevelAsync(naziv);
		yield return null;
	}
	void Update() {
	}
}
