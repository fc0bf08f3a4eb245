/*
 * Places its object at the camera pose held in SaveLoad. During OnGUI it draws a single
 * bottom-right button whose picture matches SaveLoad.SELECTED_ITEM, or a Replay button once
 * SaveLoad.isEnding is set. Pressing the item button first asks the CameraChanger on the same
 * object to switch camera, then tells the PrefabScript on the object named GOAboutItem to set
 * itself up, so both components must exist when it is clicked. The item button is drawn only while
 * CameraChanger.getCameraEnabled() returns true.
 */
using UnityEngine;

public class GameMainAboutItemBtn : MonoBehaviour
{

	// Init.
	void Start ()
	{
		// Copies the saved camera pose, so the object starts wherever SaveLoad last recorded it.
		this.transform.position = SaveLoad.cameraPosition;
		this.transform.eulerAngles = SaveLoad.cameraEulerAngles;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void Main ()
	{

	}

	public bool isItemBtnPosition ()
	{
		// Input.mousePosition counts from the bottom-left corner, so this is true for x at least
		// 540 and y at most 60; for example (600, 30) gives true and (500, 30) gives false.
		return !(Input.mousePosition.x < 540.0f) && !(Input.mousePosition.y > 60.0f);
	}

	void OnGUI ()
	{
		// The ending check comes first, so once isEnding is set the item button and its tooltip
		// label are no longer drawn.
		if (SaveLoad.isEnding) {
			if (GUI.Button (new Rect (Screen.width - 100, Screen.height - 50, 100, 50), "Replay")) {
				Application.LoadLevel ("MenuTitle");
			}
		} else if (CameraChanger.getCameraEnabled ()) {
			// Compares the selected name against the twenty item names in order and draws the
			// first matching picture; any other value falls through to noItemImg.
			if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME1) {
				setBtn (SaveLoad.ITEM_IMG1);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME2) {
				setBtn (SaveLoad.ITEM_IMG2);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME3) {
				setBtn (SaveLoad.ITEM_IMG3);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME4) {
				setBtn (SaveLoad.ITEM_IMG4);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME5) {
				setBtn (SaveLoad.ITEM_IMG5);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME6) {
				setBtn (SaveLoad.ITEM_IMG6);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME7) {
				setBtn (SaveLoad.ITEM_IMG7);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME8) {
				setBtn (SaveLoad.ITEM_IMG8);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME9) {
				setBtn (SaveLoad.ITEM_IMG9);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME10) {
				setBtn (SaveLoad.ITEM_IMG10);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME11) {
				setBtn (SaveLoad.ITEM_IMG11);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME12) {
				setBtn (SaveLoad.ITEM_IMG12);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME13) {
				setBtn (SaveLoad.ITEM_IMG13);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME14) {
				setBtn (SaveLoad.ITEM_IMG14);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME15) {
				setBtn (SaveLoad.ITEM_IMG15);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME16) {
				setBtn (SaveLoad.ITEM_IMG16);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME17) {
				setBtn (SaveLoad.ITEM_IMG17);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME18) {
				setBtn (SaveLoad.ITEM_IMG18);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME19) {
				setBtn (SaveLoad.ITEM_IMG19);
			} else if (SaveLoad.SELECTED_ITEM == SaveLoad.ITEM_NAME20) {
				setBtn (SaveLoad.ITEM_IMG20);
			} else {
				setBtn (SaveLoad.noItemImg);
			}
			// GUI.tooltip holds the "About Item" text from setBtn only while the pointer is over
			// that button, so the label is empty otherwise.
			GUI.Label (new Rect (Screen.width - 100, Screen.height - 30, 100, 40), GUI.tooltip);
		}
	}

	private void setBtn (Texture2D img)
	{
		// The 50 by 50 button sits in the bottom-right corner, inside the area the Replay button
		// uses once the game has ended.
		if (GUI.Button (new Rect (Screen.width - 50, Screen.height - 50, 50, 50), new GUIContent (img, "About Item"))) {
			((CameraChanger)GetComponent (typeof(CameraChanger))).changeCameraOther ();
			((PrefabScript)GameObject.Find ("GOAboutItem").GetComponent (typeof(PrefabScript))).setGOAboutItem ();
		}
	}
}
