/*
 * Holds the game's state in static fields shared by all scenes: progress, item names, images,
 * messages and the codes. saved lists the field names that make up a saved game. saveData and
 * loadData walk that list with reflection, storing each field in PlayerPrefs under its own name
 * and by its type, and a Vector3 as three floats. loadData sets every field first and only then
 * loads GameMain, whose Start builds the scene from them. The codes are drawn when the class is
 * first used and go into the save, so a loaded game keeps them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// The game's global state, read and written by every scene: progress, texts, item images and the
/// codes. saveData and loadData keep the progress with PlayerPrefs.
/// </summary>
public class SaveLoad
{
	// Item counters: below 1000 not taken, 1000 held, 9999 used.
	public static int item1, item2, item3, item4, item5, item6, item7, item8, item9, item10;
	public static int item11, item12, item13, item14, item15, item16, item17, item18, item19, item20;
	/// <summary>
	/// Saved as a string along with the counters.
	/// </summary>
	public static string SELECTED_ITEM = "NO_SELECTED_ITEM";

	/// <summary>
	/// These flags and the coins are saved as 1 or 0.
	/// </summary>
	public static bool openPass1, openPass2, openPass3;
	public static bool clickChikaElevatorBtn, clickChikaKabeBtn, isEnding, moveKeyBlueElevator;
	public static bool hasCoin1, hasCoin2, hasCoin3, hasCoin4, hasCoin5, hasCoin6, hasCoin7, hasCoin8, hasCoin9, hasCoin10;

	// The player's start pose in the main scene.
	public static Vector3 cameraPosition = new Vector3(0, 0, -50);
	/// <summary>
	/// Saved, though GameMain's build reads only cameraPosition.
	/// </summary>
	public static Vector3 cameraEulerAngles = new Vector3(0, 0, 0);

	/// <summary>
	/// Saved as a float.
	/// </summary>
	public static float VOLUME = 1;
	/// <summary>
	/// Not in the saved list, so it keeps this value.
	/// </summary>
	public static string MY_URL = string.Empty;
	public static string COPYRIGHT = string.Empty;

	/// <summary>
	/// None of the names, images or texts below is saved, so they stay as set here.
	/// </summary>
	public static string ITEM_NAME1 = "Bar";
	public static string ITEM_NAME2 = "Dry cell";
	public static string ITEM_NAME3 = "Flashlight";
	public static string ITEM_NAME4 = "Blue key";
	public static string ITEM_NAME5 = "Red key";
	public static string ITEM_NAME6 = "Knife";
	public static string ITEM_NAME7 = "Rope ladder";
	public static string ITEM_NAME8 = "Map";
	public static string ITEM_NAME9 = "Black memo";
	public static string ITEM_NAME10 = "Blue memo";
	public static string ITEM_NAME11 = "Gray memo";
	public static string ITEM_NAME12 = "Green memo";
	public static string ITEM_NAME13 = "Red memo";
	public static string ITEM_NAME14 = "Yellow memo";
	public static string ITEM_NAME15 = "Colour memo";
	public static string ITEM_NAME16 = "Spanner";
	public static string ITEM_NAME17 = "Wooden box";
	public static string ITEM_NAME18 = "Bicycle";
	public static string ITEM_NAME19 = "Item 19";
	public static string ITEM_NAME20 = "Item 20";

	/// <summary>
	/// These run when SaveLoad is first used; Resources.Load gives null for a missing resource, and
	/// the as cast gives null for one that is not a Texture2D.
	/// </summary>
	public static Texture2D ITEM_IMG1 = Resources.Load("item/bar") as Texture2D;
	public static Texture2D ITEM_IMG2 = Resources.Load("item/drycell") as Texture2D;
	public static Texture2D ITEM_IMG3 = Resources.Load("item/flashlight") as Texture2D;
	public static Texture2D ITEM_IMG4 = Resources.Load("item/keyblue") as Texture2D;
	public static Texture2D ITEM_IMG5 = Resources.Load("item/keyred") as Texture2D;
	public static Texture2D ITEM_IMG6 = Resources.Load("item/knife") as Texture2D;
	public static Texture2D ITEM_IMG7 = Resources.Load("item/ladder") as Texture2D;
	public static Texture2D ITEM_IMG8 = Resources.Load("item/map") as Texture2D;
	public static Texture2D ITEM_IMG9 = Resources.Load("item/memoblack") as Texture2D;
	public static Texture2D ITEM_IMG10 = Resources.Load("item/memoblue") as Texture2D;
	public static Texture2D ITEM_IMG11 = Resources.Load("item/memogray") as Texture2D;
	public static Texture2D ITEM_IMG12 = Resources.Load("item/memogreen") as Texture2D;
	public static Texture2D ITEM_IMG13 = Resources.Load("item/memored") as Texture2D;
	public static Texture2D ITEM_IMG14 = Resources.Load("item/memoyellow") as Texture2D;
	public static Texture2D ITEM_IMG15 = Resources.Load("item/memocolor") as Texture2D;
	public static Texture2D ITEM_IMG16 = Resources.Load("item/spanner") as Texture2D;
	public static Texture2D ITEM_IMG17 = Resources.Load("item/woodbox") as Texture2D;
	public static Texture2D ITEM_IMG18 = Resources.Load("item/bicycle") as Texture2D;
	public static Texture2D ITEM_IMG19 = Resources.Load("item/item19") as Texture2D;
	public static Texture2D ITEM_IMG20 = Resources.Load("item/item20") as Texture2D;
	public static Texture2D noItemImg = Resources.Load("item/no") as Texture2D;

	public static string ITEM_GET1 = "You got a bar.";
	public static string ITEM_GET2 = "You got a dry cell.";
	public static string ITEM_GET3 = "You got a flashlight.";
	public static string ITEM_GET4 = "You got a blue key.";
	public static string ITEM_GET5 = "You got a red key.";
	public static string ITEM_GET6 = "You got a knife.";
	public static string ITEM_GET7 = "You cut the rope ladder off the car.";
	public static string ITEM_GET8 = "You got a map.";
	public static string ITEM_GET9 = "You got a black memo.";
	public static string ITEM_GET10 = "You got a blue memo.";
	public static string ITEM_GET11 = "You got a gray memo.";
	public static string ITEM_GET12 = "You got a green memo.";
	public static string ITEM_GET13 = "You got a red memo.";
	public static string ITEM_GET14 = "You got a yellow memo.";
	public static string ITEM_GET15 = "You got a colour memo.";
	public static string ITEM_GET16 = "You got a spanner.";
	public static string ITEM_GET17 = "You got a wooden box.";
	public static string ITEM_GET18 = "You got a bicycle.";
	public static string ITEM_GET19 = "You used item 19.";
	public static string ITEM_GET20 = "You used item 20.";
	public static string ITEM_COIN_GET = "You got a coin.";

	public static string NECESSARY_BAR = "A board is nailed over it. A bar would pry it off.";
	public static string SPANNER_NECESSARY = "It is too stiff to press by hand. A spanner would do.";
	public static string BUTTON_BROKEN = "The button is broken.";
	public static string PASS_NOT_KNOWN = "It needs a code, and you don't know it yet.";
	public static string NECESSARY_LADDER_ROPE = "A rope ladder is tied to the car. Something sharp would cut it off.";
	public static string OKUJYOU_ARU = "Something is up on the rooftop.";
	public static string DAI_SAGASE = "Find something to stand on.";
	public static string LADDER_SAGASE = "Find a ladder.";
	public static string NOTHING_SEEN = "It is too dark to go on.";
	public static string MOVEMENT_SPEED_UP = "You move faster.";
	public static string WRONG_PASS = "Wrong code.";
	public static string LEFT_TO_RIGHT = "Read the memo digits from left to right.";
	public static string OPENING_TEXT = "You wake up in a walled city with no way out.\nFind the code that opens the gate, and escape.";

	// The codes, drawn at random for a new game.
	static System.Random random = new System.Random();
	/// <summary>
	/// Static fields start in text order, so random must stay above the first digit() call, or it
	/// is still null here.
	/// </summary>
	public static string pass1_100 = digit();
	public static string pass1_10 = digit();
	public static string pass1_1 = digit();
	/// <summary>
	/// The digits join as text, hundreds first: 4, 0 and 7 give "407", and a leading 0 is kept.
	/// </summary>
	public static string pass1 = pass1_100 + pass1_10 + pass1_1;
	public static string pass2_100000 = digit();
	public static string pass2_10000 = digit();
	public static string pass2_1000 = digit();
	public static string pass2_100 = digit();
	public static string pass2_10 = digit();
	public static string pass2_1 = digit();
	/// <summary>
	/// Six digits, hundred-thousands first.
	/// </summary>
	public static string pass2 = pass2_100000 + pass2_10000 + pass2_1000 + pass2_100 + pass2_10 + pass2_1;
	/// <summary>
	/// Unlike pass1 and pass2, pass3 keeps no separate digits.
	/// </summary>
	public static string pass3 = digit() + digit() + digit();

	static string digit()
	{
		// Next(10) gives 0 to 9, so each call is one character.
		return random.Next(10).ToString();
	}

	// The fields that a saved game keeps.
	static ArrayList saved()
	{
		// Both saveData and loadData go by this list, so it alone decides what a save keeps. Each
		// name must be a public field of SaveLoad; otherwise saveData returns false and loadData
		// throws.
		ArrayList keys = new ArrayList();
		for (int i = 1; i <= 20; i++) keys.Add("item" + i);
		for (int i = 1; i <= 10; i++) keys.Add("hasCoin" + i);
		keys.AddRange(new string[] { "SELECTED_ITEM", "openPass1", "openPass2", "openPass3", "clickChikaElevatorBtn", "clickChikaKabeBtn", "isEnding", "moveKeyBlueElevator",
			"cameraPosition", "cameraEulerAngles", "VOLUME", "pass1_100", "pass1_10", "pass1_1", "pass1",
			"pass2_100000", "pass2_10000", "pass2_1000", "pass2_100", "pass2_10", "pass2_1", "pass2", "pass3" });
		return keys;
	}

	/// <summary>
	/// Writes the progress with PlayerPrefs; false where writing fails.
	/// </summary>
	public static bool saveData()
	{
		try
		{
			foreach (string key in saved())
			{
				// Static fields, so no instance is passed.
				object value = typeof(SaveLoad).GetField(key).GetValue(null);
				// Bools are stored as the ints 1 and 0.
				if (value is int) PlayerPrefs.SetInt(key, (int)value);
				else if (value is bool) PlayerPrefs.SetInt(key, (bool)value ? 1 : 0);
				else if (value is float) PlayerPrefs.SetFloat(key, (float)value);
				else if (value is Vector3)
				{
					// For example, cameraPosition (0, 0, -50) is stored as cameraPosition.x 0,
					// cameraPosition.y 0 and cameraPosition.z -50.
					PlayerPrefs.SetFloat(key + ".x", ((Vector3)value).x);
					PlayerPrefs.SetFloat(key + ".y", ((Vector3)value).y);
					PlayerPrefs.SetFloat(key + ".z", ((Vector3)value).z);
				}
				else PlayerPrefs.SetString(key, (string)value);
			}
			// Flushes the values written above.
			PlayerPrefs.Save();
			return true;
		}
		catch (Exception)
		{
			// Any exception, from reflection or PlayerPrefs, gives false, and Save is skipped.
			return false;
		}
	}

	/// <summary>
	/// Restores the saved game and loads the main scene, whose Start replays it; with no saved game
	/// the error screen loads.
	/// </summary>
	public static void loadData()
	{
		// The key item1 alone marks that a saved game exists.
		if (!PlayerPrefs.HasKey("item1"))
		{
			// Error is one of the screens Scenes registers.
			Application.LoadLevel("Error");
			return;
		}
		foreach (string key in saved())
		{
			FieldInfo field = typeof(SaveLoad).GetField(key);
			// Picks the reader by the field's declared type; a bool is true only for a stored 1.
			if (field.FieldType == typeof(int)) field.SetValue(null, PlayerPrefs.GetInt(key));
			else if (field.FieldType == typeof(bool)) field.SetValue(null, PlayerPrefs.GetInt(key) == 1);
			else if (field.FieldType == typeof(float)) field.SetValue(null, PlayerPrefs.GetFloat(key));
			else if (field.FieldType == typeof(Vector3)) field.SetValue(null, new Vector3(PlayerPrefs.GetFloat(key + ".x"), PlayerPrefs.GetFloat(key + ".y"), PlayerPrefs.GetFloat(key + ".z")));
			else field.SetValue(null, PlayerPrefs.GetString(key));
		}
		// The plain flashlight; the main scene's Start shows it powered where the dry cell was used.
		ITEM_IMG3 = Resources.Load("item/flashlight") as Texture2D;
		// Runs only after every field is restored.
		Application.LoadLevel("GameMain");
	}
}
