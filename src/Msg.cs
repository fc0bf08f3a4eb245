/*
 * Shows one message at a time: setMsg moves a text area on screen and resets a 15-second timer,
 * and Update counts it down and pushes the area below the screen once it runs out.
 */
using UnityEngine;

public class Msg : MonoBehaviour {
	static int bgY = Screen.height + 1000;
	static string MSG = string.Empty;
	static float timer = 15;
	
	public static void setMsg(string msg) {
		timer = 15;
		MSG = msg;
		bgY = Screen.height - 60;
	}

	void OnGUI() {
		if (!CameraChanger.getCameraEnabled()) return;

		MSG = GUI.TextArea(new Rect(0, bgY, 350, 60), MSG);
	}

	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
		}
		
		if (timer <= 0) {
			bgY = Screen.height + 1000;
		}
	}
	
	void Main () {
	}
}
