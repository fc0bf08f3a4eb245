/*
 * Draws a crosshair texture in the centre of the screen, but only while CameraChanger reports the
 * main camera as enabled.
 */
using UnityEngine;
using System;

[Serializable]
public class Crosshair : MonoBehaviour
{
	public Texture2D crosshairImg;
	public Rect position;
	
	public void Start() {
		// Integer division centres the texture; for example, an 800-pixel-wide screen and a
		// 32-pixel image give x = 384. The rectangle is computed once, from the screen size at
		// Start.
		position = new Rect((Screen.width - crosshairImg.width) / 2, (Screen.height - crosshairImg.height) / 2, crosshairImg.width, crosshairImg.height);
	}
	
	public void OnGUI () {
		if(CameraChanger.getCameraEnabled() == false) return;
		
        GUI.DrawTexture(position, crosshairImg);
    }
}
