using UnityEngine;
using System;

public partial class CameraChanger
{
	/// <summary>
	/// Turns the player's own movement off while another view is shown, and on again on return.
	/// </summary>
	public static void setCameraComponentEnabled(bool enable)
	{
		var cameraName = "First Person Controller";
		
		(GameObject.Find(cameraName).GetComponent(typeof(CharacterMotor)) as CharacterMotor).enabled = enable;
	}
}
