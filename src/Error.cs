/*
 * Error scene: colours the TxtError text red and shows a Replay button near the bottom-right
 * corner that loads the MenuTitle scene.
 */
using UnityEngine;
using System;

[Serializable]
public class Error : MonoBehaviour
{
	public void Start()
	{
		GameObject.Find("TxtError").renderer.material.color = Color.red;
	}
	
	public void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 60, 100, 50), "Replay"))
        {
			Application.LoadLevel("MenuTitle");//タイトルに戻る
		}
	}
}
