/*
 * Colours the TxtGameOver text red on start and shows a bottom-right Replay button that loads the
 * MenuTitle scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{

	// Init.
	void Start ()
	{
		GameObject.Find ("TxtGameOver").renderer.material.color = Color.red;
	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (Screen.width - 110, Screen.height - 60, 100, 50), "Replay")) {
			Application.LoadLevel ("MenuTitle");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void Main ()
	{

	}
}
