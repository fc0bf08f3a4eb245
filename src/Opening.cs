/*
 * Shows the opening text while CameraTitle sits between x 10000 and 20000, the range MenuTitle
 * moves it into when PLAY is pressed. Its own PLAY button loads GameMain and switches the screen
 * to an animated loading label.
 */
using UnityEngine;

public class Opening : MonoBehaviour {
	private bool isLoading = false;
	private int cnt = 0;
	
	void OnGUI() {
		if (GameObject.Find("CameraTitle").transform.position.x >= 10000 && GameObject.Find("CameraTitle").transform.position.x < 20000) {
			string txtLoading;
			if (isLoading) {
				// The counter advances once per OnGUI call: a count of 1 shows one dot, 2 and 3
				// show two, and 4 shows three dots and resets to 0.
				cnt++;
				txtLoading = "Loading.";
				if (cnt < 2) {
					txtLoading = "Loading.";
				} else if (cnt < 4) {
					txtLoading = "Loading..";
				} else {
					txtLoading = "Loading...";
					cnt = 0;
				}

				GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 400, 70), txtLoading);
			} else {
    			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), SaveLoad.OPENING_TEXT);
				if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 60, 100, 50), "PLAY")) {
    				isLoading = true;
					Application.LoadLevel("GameMain");
				}
			}
		}
	}
	
	void Main () {
	}
}
