/*
 * Loads the title and the single-screen levels through the host and checks which level each press
 * leads to. It also writes a saved game with saveData and reads it back with loadData. The tests
 * rely on GameTest giving each test its own PlayerPrefs file, so nothing saved in one test is seen
 * by another.
 */
using UnityEngine;
using System.Reflection;
using Xunit;

// The title, the one-screen scenes, save and load.
public class ScreenTests : GameTest
{
	[Fact]
	public void TitleSiteCheckSendsToNewScene()
	{
		Host.start("MenuTitle");
		Assert.Equal("NewScene", Player.loadedLevel);
		Assert.Contains("title2", Player.played);
	}

	// Behind the site check: the title as it stands once its page and copyright image have passed.
	static void behindSiteCheck()
	{
		Player.Load("MenuTitle");
		MenuTitle title = component<MenuTitle>("Title");
		foreach (string done in new string[] { "awoken", "started" })
		{
			// Marking the title awoken and started keeps Player.Frame from sending it Awake and
			// Start, so the frame run below reaches only its Update and OnGUI.
			typeof(MonoBehaviour).GetField(done, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(title, true);
		}
		typeof(MenuTitle).GetField("copyrightImg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(title, new Texture2D(300, 100));
		play("wait 0.05");
	}

	[Fact]
	public void TitlePlayLeadsThroughOpeningToGameMain()
	{
		behindSiteCheck();
		string report = play("press PLAY");
		Assert.Equal(10000, find("CameraTitle").transform.position.x);
		Assert.Contains(SaveLoad.OPENING_TEXT, report);
		play("press PLAY");
		Assert.Equal("GameMain", Player.loadedLevel);
	}

	[Fact]
	public void TitleLoadWithNoSavedGameShowsError()
	{
		behindSiteCheck();
		play("press LOAD");
		// This test's PlayerPrefs file does not exist yet, so there is no saved game to load.
		Assert.Equal("Error", Player.loadedLevel);
	}

	[Theory]
	[InlineData("GameOver", "TxtGameOver", 1f, 0f)]
	[InlineData("Ending", "TxtEnding", 0f, 1f)]
	[InlineData("Error", "TxtError", 1f, 0f)]
	public void ScreenTintsTextAndReplayLoadsTitle(string level, string text, float red, float green)
	{
		Host.start(level);
		Color color = component<Renderer>(text).material.color;
		Assert.Equal(red, color.r);
		Assert.Equal(green, color.g);
		Assert.Contains("played: title2", play("press Replay"));
	}

	[Fact]
	public void SavedGameComesBackInGameMain()
	{
		SaveLoad.item1 = 1000;
		SaveLoad.item8 = 9999;
		SaveLoad.hasCoin2 = true;
		SaveLoad.SELECTED_ITEM = SaveLoad.ITEM_NAME1;
		SaveLoad.cameraPosition = new Vector3(5, 0, -20);
		string pass = SaveLoad.pass2;
		// The fields are then reset and pass2 is overwritten, so each value checked below can only
		// come from the saved file.
		Assert.True(SaveLoad.saveData());
		SaveLoad.item1 = 0;
		SaveLoad.item8 = 0;
		SaveLoad.hasCoin2 = false;
		SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
		SaveLoad.cameraPosition = new Vector3(0, 0, -50);
		SaveLoad.pass2 = "000000";
		// loadData is called while NewScene is loaded, and one frame later GameMain is the loaded
		// level.
		Host.start("NewScene");
		SaveLoad.loadData();
		play("wait 0.05");
		Assert.Equal("GameMain", Player.loadedLevel);
		Assert.Equal(1000, SaveLoad.item1);
		Assert.Equal(9999, SaveLoad.item8);
		Assert.True(SaveLoad.hasCoin2);
		Assert.Equal(SaveLoad.ITEM_NAME1, SaveLoad.SELECTED_ITEM);
		Assert.Equal(pass, SaveLoad.pass2);
		Assert.Equal(new Vector3(5, 0, -20), find("First Person Controller").transform.position);
		Assert.Null(find("ItemBar"));
		Assert.Null(find("ObjGomiChika"));
		Assert.Null(find("PrefabCoin2"));
	}
}
