/*
 * Ending scene: colours the TxtEnding text cyan and shows a Replay button near the bottom-right
 * corner that loads the MenuTitle scene.
 */
using UnityEngine;
using System;

[Serializable]
public class Ending : MonoBehaviour
{
	public void Start()
	{
		GameObject.Find("TxtEnding").renderer.material.color = Color.cyan;
	}
	
	public void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 60, 100, 50), "Replay"))
        {
			Application.LoadLevel("MenuTitle");//タイトルに戻る
		}
	}
}
