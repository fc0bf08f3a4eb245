/*
 * Drives the main scene through the host's text commands and checks the report each command
 * returns, the SaveLoad fields and the scene's objects. Item fields follow the rule the tests
 * keep: 0 is not found, 1000 is held and 9999 is used up, as the use helper in WorldTests shows.
 * Each test sets its progress before Host.start, since the scene reads it when it starts.
 */
using UnityEngine;
using System.IO;
using Xunit;

// The main scene's screens: inventory, item button, password panels, ending, messages.
public class PanelTests : GameTest
{
	static int count(string report, string part)
	{
		// Splitting on part gives one piece more than it occurs: "aXbXc" split on "X" gives three
		// pieces, so the count is 2.
		return report.Split(new string[] { part }, System.StringSplitOptions.None).Length - 1;
	}

	[Fact]
	public void InventoryShowsCellsSelectsAndEquips()
	{
		SaveLoad.item1 = 1000;
		SaveLoad.item4 = 9999;
		SaveLoad.item18 = 1000;
		Host.start("GameMain");
		string report = play("click", "key i");
		Assert.Equal(17, count(report, "Button \"alpha\""));
		Assert.Contains("Button \"used\" (385, 50, 50, 50)", report);
		// Pressing a held item's button selects it, and the report shows the item's name above its
		// use text.
		report = play("press item/bicycle");
		Assert.Equal(SaveLoad.ITEM_NAME18, SaveLoad.SELECTED_ITEM);
		Assert.Contains(SaveLoad.ITEM_NAME18 + "\n" + SaveLoad.MOVEMENT_SPEED_UP, report);
		Assert.Contains("Label \"selectedItemWaku\" (333, 215, 50, 50)", report);
		// After two presses on the bar, the report shows its large 200 by 200 image.
		Assert.Contains("Button \"item/bar\" (10, 50, 200, 200)", play("press item/bar", "press item/bar"));
	}

	[Fact]
	public void EquippedFlashlightTakesDryCell()
	{
		SaveLoad.item2 = 1000;
		SaveLoad.item3 = 1000;
		Host.start("GameMain");
		// The first two presses select and then equip the flashlight; with the dry cell chosen
		// next, a press on the flashlight uses the cell up (9999), and the flashlight takes its
		// second image.
		play("click", "key i", "press item/flashlight", "press item/flashlight", "press item/drycell");
		string report = play("press item/flashlight");
		Assert.Contains("played: getItem", report);
		Assert.Equal(9999, SaveLoad.item2);
		Assert.Equal(SaveLoad.ITEM_NAME3, SaveLoad.SELECTED_ITEM);
		Assert.Contains("Button \"item/flashlight2\" (10, 50, 200, 200)", report);
	}

	[Fact]
	public void HeldMemoShowsItsDigit()
	{
		SaveLoad.item1 = 1000;
		SaveLoad.item13 = 1000;
		Host.start("GameMain");
		play("click", "key i", "press item/memored");
		Assert.True(component<Renderer>("GOAboutItemMemo").enabled);
		Assert.Equal(SaveLoad.pass2_100000, component<TextMesh>("GOAboutItemMemo").text);
		play("press item/bar");
		Assert.False(component<Renderer>("GOAboutItemMemo").enabled);
	}

	[Fact]
	public void InventoryVolumeSaveAndReturn()
	{
		Host.start("GameMain");
		play("click ItemBar", "key i", "slide 0.25");
		// The third argument compares to 3 decimal places, so a slider value near 0.25 passes.
		Assert.Equal(0.25f, AudioListener.volume, 3);
		string report = play("press Save");
		Assert.Contains("played: save", report);
		Assert.Contains("\"SAVE\"", report);
		Assert.True(File.Exists(PlayerPrefs.path));
		// A directory as the path makes File.WriteAllLines throw in PlayerPrefs.Save, and the game
		// reports the failed save.
		PlayerPrefs.path = Path.GetTempPath();
		Assert.Contains("ERROR: SAVE FAILED", play("press Save"));
		play("press Return");
		Assert.Null(find("PrefabAboutItem(Clone)"));
		Assert.True(CameraChanger.getCameraEnabled());
		Assert.True(component<CharacterMotor>("First Person Controller").enabled);
		Assert.Equal(new Vector3(0, 0, -1), find("First Person Controller").transform.position);
	}

	[Fact]
	public void ItemButtonShowsSelectionAndOpensInventory()
	{
		SaveLoad.item5 = 1000;
		SaveLoad.SELECTED_ITEM = SaveLoad.ITEM_NAME5;
		Host.start("GameMain");
		string report = play("point About Item");
		Assert.Contains("Button \"item/keyred\" (550, 400, 50, 50)", report);
		Assert.Contains("Label \"About Item\"", report);
		play("press About Item");
		Assert.NotNull(find("PrefabAboutItem(Clone)"));
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void EndingLeavesOnlyReplay()
	{
		SaveLoad.isEnding = true;
		Host.start("GameMain");
		string report = play("wait 0.05");
		Assert.DoesNotContain("About Item", report);
		Assert.Contains("played: title2", play("press Replay"));
	}

	static string wrong(string code)
	{
		// Flips the first digit between 0 and 1 and keeps the rest: "0123" becomes "1123", and
		// "5123" becomes "0123", so the result always differs from code.
		return code.StartsWith("0") ? "1" + code.Substring(1) : "0" + code.Substring(1);
	}

	[Fact]
	public void FirstPanelTakesOnlyItsCode()
	{
		SaveLoad.item1 = 9999;
		SaveLoad.item8 = 9999;
		Host.start("GameMain");
		play("click ObjDoorChika");
		// OK with nothing typed is refused with the wrong-password message.
		Assert.Contains(SaveLoad.WRONG_PASS, play("press OK"));
		play("type " + wrong(SaveLoad.pass1), "press OK");
		Assert.NotNull(find("PrefabPassword1(Clone)"));
		Assert.False(SaveLoad.openPass1);
		play("type " + SaveLoad.pass1, "press OK");
		Assert.True(SaveLoad.openPass1);
		Assert.Null(find("ObjDoorChika"));
		Assert.Null(find("PrefabPassword1(Clone)"));
		Assert.True(CameraChanger.getCameraEnabled());
		Assert.Equal(new Vector3(230, 0, -1), find("First Person Controller").transform.position);
	}

	[Fact]
	public void ThirdPanelReturnsAndOpens()
	{
		Host.start("GameMain");
		// setGOPassword3 opens the third panel directly, without walking to it; a frame later its
		// PASS3 label is drawn.
		component<PrefabScript>("GOPassword3").setGOPassword3();
		Assert.Contains("\"PASS3\"", play("wait 0.05"));
		play("press Return");
		Assert.Null(find("PrefabPassword3(Clone)"));
		component<PrefabScript>("GOPassword3").setGOPassword3();
		play("type " + SaveLoad.pass3, "press OK");
		Assert.True(SaveLoad.openPass3);
		Assert.Null(find("PrefabPassword3(Clone)"));
	}

	[Fact]
	public void SecondPanelStartsTheEnding()
	{
		// Items 9 to 15 are the seven memos the gate asks for, as GateAsksForAllSevenMemos shows;
		// the three coins give the "Coin: 3" checked at the end.
		for (int i = 9; i <= 15; i++) typeof(SaveLoad).GetField("item" + i).SetValue(null, 1000);
		SaveLoad.hasCoin1 = true;
		SaveLoad.hasCoin4 = true;
		SaveLoad.hasCoin9 = true;
		Host.start("GameMain");
		play("click CubeGate", "type " + SaveLoad.pass2);
		string report = play("press OK");
		Assert.True(SaveLoad.openPass2 && SaveLoad.isEnding);
		Assert.Contains("moveGate", report);
		Assert.Contains("gooon", report);
		Assert.Null(find("crosshair"));
		Assert.True(component<Camera>("CameraEnding").enabled);
		// The cursor is locked here so that the check after the ending proves the ending released
		// it.
		Screen.lockCursor = true;
		Assert.Contains("played: ending", play("wait 5.1"));
		Assert.False(Screen.lockCursor);
		Assert.Equal("The End", component<TextMesh>("CameraEndingTxt").text);
		Assert.Equal("Coin: 3", component<TextMesh>("CameraEndingCoin").text);
		Assert.True(component<Renderer>("CameraEndingCoin").enabled);
	}

	[Fact]
	public void MessageGoesAfterFifteenSeconds()
	{
		Host.start("GameMain");
		play("click ItemBar");
		// The pick-up message still shows at 14.5 seconds and is gone by 15.1.
		Assert.Contains(SaveLoad.ITEM_GET1, play("wait 14.5"));
		Assert.DoesNotContain(SaveLoad.ITEM_GET1, play("wait 0.6"));
	}

	[Fact]
	public void CameraOffHidesMessageAndCrosshair()
	{
		Host.start("GameMain");
		string report = play("click ItemBar");
		// The crosshair is 16 by 16 and centred on the stub's 600 by 450 screen: 600 / 2 - 8 = 292
		// and 450 / 2 - 8 = 217.
		Assert.Contains("Texture \"crosshair\" (292, 217, 16, 16)", report);
		Assert.Contains("Button \"item/no\" (550, 400, 50, 50)", report);
		// Key i after the click opens the inventory and turns the camera off, which hides both the
		// crosshair and the message.
		report = play("key i");
		Assert.DoesNotContain("crosshair", report);
		Assert.DoesNotContain(SaveLoad.ITEM_GET1, report);
	}
}
