/*
 * On Escape, passes the back press to the ad wrapper first and quits only when the wrapper returns
 * false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	private void Start () {
        StartApp.StartAppWrapper.loadAd();
	}
	
	private void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!StartApp.StartAppWrapper.onBackPressed (gameObject.name)) {
				exit();
			}
		}
	}

	private void exit () {
        Application.Quit();
	}
}
