/*
 * Switches the player between the main first-person view and other views. changeCameraOther saves
 * the player's position and rotation into SaveLoad's static camera fields, turns the main camera
 * off, and moves the player far along x. changeCameraMain reads those fields back, places the
 * player there and turns the camera on again. It therefore expects changeCameraOther to have run
 * first. Crosshair polls getCameraEnabled to decide whether to draw.
 */
using UnityEngine;
using System;

[Serializable]
public partial class CameraChanger : MonoBehaviour
{
	public void changeCameraMain()
	{
		GameObject player = GameObject.Find("First Person Controller");//プレイヤー
		
		//座標
		Vector3 position = player.transform.position;
		// transform.position returns a struct, so the copy is edited and then assigned back.
		position.x = SaveLoad.cameraPosition.x;
		position.y = SaveLoad.cameraPosition.y;
		position.z = SaveLoad.cameraPosition.z;
		player.transform.position = position;
		//角度
		Vector3 eulerAngles = player.transform.eulerAngles;
		eulerAngles.x = SaveLoad.cameraEulerAngles.x;
		eulerAngles.y = SaveLoad.cameraEulerAngles.y;
		eulerAngles.z = SaveLoad.cameraEulerAngles.z;
		player.transform.eulerAngles = eulerAngles;
		
		setCameraEnabled(true);
		setCameraComponentEnabled(true);
	}
	
	public void changeCameraOther()
	{
		GameObject player = GameObject.Find("First Person Controller");//プレイヤー
		
		SaveLoad.cameraPosition.x = player.transform.position.x;
		SaveLoad.cameraPosition.y = player.transform.position.y;
		SaveLoad.cameraPosition.z = player.transform.position.z;
		SaveLoad.cameraEulerAngles.x = player.transform.eulerAngles.x;
		SaveLoad.cameraEulerAngles.y = player.transform.eulerAngles.y;
		SaveLoad.cameraEulerAngles.z = player.transform.eulerAngles.z;
		
		setCameraEnabled(false);
		setCameraComponentEnabled(false);
		
		// Only x is changed, so the player keeps its y and z while away from the main view.
		var forOutsideX = -99999999;
		Vector3 position = player.transform.position;
		position.x = forOutsideX;
		player.transform.position = position;
	}

	public static void setCameraEnabled(bool enable)
	{
		var cameraName = "First Person Controller";
		
		// cameraName is fixed, so the camera toggled is the one on the object named "Main Camera".
		if(cameraName == "First Person Controller") GameObject.Find("Main Camera").camera.enabled = enable;
		else GameObject.Find("3rd Person Controller").camera.enabled = enable;
	}
	
	public static bool getCameraEnabled()
	{
		var cameraName = "First Person Controller";
		var enabled = false;
		
		// With the fixed name, this reads the camera on "Main Camera".
		if(cameraName == "First Person Controller") enabled = GameObject.Find("Main Camera").camera.enabled;
		else enabled = GameObject.Find("3rd Person Controller").camera.enabled;
		
		return enabled;
	}
}
