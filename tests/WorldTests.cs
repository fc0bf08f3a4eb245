/*
 * Plays the main scene through the host's commands: clicks on objects, items selected and used,
 * pushed bodies, and goto, which puts the player inside a trigger zone. The checks read the
 * SaveLoad fields and the positions, angles and enabled flags of scene objects. The zone tests
 * lean on Player.physics: OnTriggerEnter comes in the first frame inside, OnTriggerStay in later
 * frames, and OnTriggerExit once the player stands elsewhere, which a goto to CubeGate arranges.
 */
using UnityEngine;
using Xunit;

// The main scene's world: start, pick-ups, items in use, puzzles, cursor, trigger zones.
public class WorldTests : GameTest
{
	static CharacterController controller()
	{
		return component<CharacterController>("First Person Controller");
	}

	[Fact]
	public void StartReplaysSavedProgress()
	{
		// With all eighteen items used up (9999) and the door, button and coin flags set, the
		// scene's start replays each effect: taken objects are gone, and doors, lifts and the
		// player's climbing values stand as they do after use.
		for (int i = 1; i <= 18; i++) typeof(SaveLoad).GetField("item" + i).SetValue(null, 9999);
		SaveLoad.openPass1 = true;
		SaveLoad.clickChikaElevatorBtn = true;
		SaveLoad.clickChikaKabeBtn = true;
		SaveLoad.hasCoin7 = true;
		SaveLoad.cameraPosition = new Vector3(3, 0, -30);
		Host.start("GameMain");
		Assert.Equal(new Vector3(3, 0, -30), find("First Person Controller").transform.position);
		foreach (string gone in new string[] { "ItemBar", "ObjDoorBoard", "ItemDryCell", "ObjBtnBo2KeYBlue", "ObjBtnBoxKeyblue", "ItemKeyRed", "ObjCarRope",
			"ObjGomiChika", "PrefabObjMemoColor", "ObjBtnBo2Chika", "PrefabObjBuilding4WoodBoxCheck", "ObjBicycle", "ObjDoorChika", "WaterChika", "PrefabCoin7" })
		{
			Assert.Null(find(gone));
		}
		Assert.NotNull(find("PrefabCoin6"));
		Assert.Equal("item/flashlight2", SaveLoad.ITEM_IMG3.name);
		Assert.Equal(new Vector3(181.0128f, 0, 773.2406f), find("ObjHouseKeyRedDoor1").transform.position);
		Assert.Equal(200, find("ObjHouseKeyRedDoor2").transform.eulerAngles.y);
		Assert.True(component<Renderer>("ItemLadderAfter").enabled);
		Assert.True(component<Renderer>("WoodBoxAfter").enabled && component<Collider>("WoodBoxAfter").enabled);
		Assert.Equal(35, component<CharacterMotor>("First Person Controller").movement.maxBackwardsSpeed);
		Assert.Equal(226.0359f, find("ObjBtnBtnChika").transform.position.z);
		Assert.Equal(695, find("ObjElevatorChika").transform.position.x);
		Assert.True(controller().slopeLimit == 90 && controller().stepOffset == 2.5f);
		Assert.Equal(773.6f, find("ObjBtnChikaKabe").transform.position.x);
		Assert.Equal(SaveLoad.pass1_10, component<TextMesh>("ObjZuSankakuTxt10").text);
		Assert.Equal(SaveLoad.pass1_1, component<TextMesh>("ObjZuSikakuTxt1").text);
	}

	[Fact]
	public void ClickWithinOneUnitPicksItemUp()
	{
		Host.start("GameMain");
		// A pick-up moves an item from 0 to 1000 and removes its object; a coin sets its hasCoin
		// flag instead.
		play("click ItemBar 1");
		Assert.Equal(0, SaveLoad.item1);
		string report = play("click ItemBar");
		Assert.Equal(1000, SaveLoad.item1);
		Assert.Null(find("ItemBar"));
		Assert.Contains(SaveLoad.ITEM_GET1, report);
		Assert.Contains("played: getItem", report);
		Assert.Contains(SaveLoad.ITEM_COIN_GET, play("click PrefabCoin10"));
		Assert.True(SaveLoad.hasCoin10);
		Assert.Null(find("PrefabCoin10"));
	}

	/// <summary>
	/// Gives the item as held (1000), selects it by its ITEM_NAME constant, clicks the target, and
	/// requires the item to end used up (9999) with nothing selected. item is the number in the
	/// field names, such as "6" for item6 and ITEM_NAME6.
	/// </summary>
	static void use(string item, string target)
	{
		typeof(SaveLoad).GetField("item" + item).SetValue(null, 1000);
		SaveLoad.SELECTED_ITEM = (string)typeof(SaveLoad).GetField("ITEM_NAME" + item).GetValue(null);
		play("click " + target);
		Assert.Equal(9999, typeof(SaveLoad).GetField("item" + item).GetValue(null));
		Assert.Equal("NO_SELECTED_ITEM", SaveLoad.SELECTED_ITEM);
	}

	[Fact]
	public void SelectedItemsWorkOnTheirTargets()
	{
		Host.start("GameMain");
		// Without the right item selected, a click on a target only shows a hint message.
		Assert.Contains(SaveLoad.NECESSARY_LADDER_ROPE, play("click ObjCarKei"));
		use("6", "ObjCarKei");
		// Using the rope on the car hands over item 7 as held, which is then used on the ladder
		// further down.
		Assert.Equal(1000, SaveLoad.item7);
		Assert.Null(find("ObjCarRope"));
		use("5", "ObjHouseKeyRedDoor2");
		Assert.Equal(160, find("ObjHouseKeyRedDoor1").transform.eulerAngles.y);
		Assert.Equal(773.1351f, find("ObjHouseKeyRedDoor2").transform.position.z);
		use("17", "PrefabObjBuilding4WoodBoxCheck");
		Assert.True(component<Collider>("WoodBoxAfter").enabled);
		use("7", "ItemLadderAfter");
		Assert.True(component<Renderer>("ItemLadderAfter").enabled);
		Assert.Equal(1170, find("First Person Controller").transform.position.z);
		SaveLoad.item1 = 1000;
		use("8", "ObjGomiChika");
		Assert.Null(find("ObjGomiChika"));
		Assert.Contains(SaveLoad.NECESSARY_BAR, play("click ObjDoorChika"));
		use("1", "ObjDoorChika");
		Assert.Null(find("ObjDoorBoard"));
		Assert.Contains(SaveLoad.SPANNER_NECESSARY, play("click ObjBtnBo2Chika"));
		use("16", "ObjBtnBo2Chika");
		Assert.Null(find("ObjBtnBo2Chika"));
	}

	[Fact]
	public void FloorDoorOpensFirstPanel()
	{
		SaveLoad.item1 = 9999;
		SaveLoad.item8 = 9999;
		Host.start("GameMain");
		Assert.Contains("\"PASS\"", play("click ObjDoorChika"));
		Assert.False(CameraChanger.getCameraEnabled());
	}

	[Fact]
	public void UndergroundButtonsMoveElevatorAndDrainWater()
	{
		SaveLoad.item16 = 9999;
		Host.start("GameMain");
		// The report lists played sounds and clips, here idou2 and the ElevatorChika clip, as
		// Player.played gathers them.
		Assert.Contains("played: idou2, ElevatorChika", play("click ObjBtnBoChika"));
		Assert.Equal(226.0359f, find("ObjBtnBtnChika").transform.position.z);
		Assert.Equal(2.5f, controller().stepOffset);
		// A second press finds the button broken.
		Assert.Contains(SaveLoad.BUTTON_BROKEN, play("click ObjBtnBoChika"));
		Assert.Contains("played: water1", play("click ObjBtnChikaKabe"));
		Assert.Null(find("WaterChika"));
		Assert.True(SaveLoad.clickChikaKabeBtn);
	}

	[Fact]
	public void BlueKeyFreesElevatorButtonForAClip()
	{
		Host.start("GameMain");
		use("4", "ObjBtnBo2KeYBlue");
		Assert.Null(find("ObjBtnBoxKeyblue"));
		Assert.Contains("ElevatorKeyBlue", play("click ObjBtnBokeyblue"));
		Assert.True(SaveLoad.moveKeyBlueElevator);
		// While the clip runs, a further click does not start it again; after 2.9 seconds the flag
		// is cleared.
		Assert.DoesNotContain("ElevatorKeyBlue", play("click ObjBtnBokeyblue"));
		play("wait 2.9");
		Assert.False(SaveLoad.moveKeyBlueElevator);
	}

	[Fact]
	public void GateAsksForAllSevenMemos()
	{
		// Six memos, items 9 to 14, are not enough; the seventh, item15, turns the gate's message
		// into the left-to-right hint.
		for (int i = 9; i <= 14; i++) typeof(SaveLoad).GetField("item" + i).SetValue(null, 1000);
		Host.start("GameMain");
		Assert.Contains(SaveLoad.PASS_NOT_KNOWN, play("click CubeGate"));
		SaveLoad.item15 = 1000;
		Assert.Contains(SaveLoad.LEFT_TO_RIGHT, play("click CubeGate"));
	}

	[Fact]
	public void PushedObjectsMove()
	{
		Host.start("GameMain");
		play("click ItemKeyRed");
		Assert.Equal(0, SaveLoad.item5);
		play("click PrefabObjVendingMachine0");
		// The click pushes the vending machine upward, and the stub's physics then spends that
		// positive y velocity.
		Assert.True(find("PrefabObjVendingMachine0").rigidbody.velocity.y > 0);
		play("wait 1.1");
		// After 1.1 seconds the key's collider is no longer a trigger, and the same click that
		// failed before now picks the key up.
		Assert.False(component<Collider>("ItemKeyRed").isTrigger);
		play("click ItemKeyRed");
		Assert.Equal(1000, SaveLoad.item5);
		play("click ObjChikaTanaa3");
		Assert.True(find("ObjChikaTanaa3").rigidbody.velocity.z > 0);
		// Each push moves the car a few units, and it rests; past z 1130 a click leaves it there.
		for (int i = 0; i < 20 && find("ObjCar3Sikaku").transform.position.z < 1130; i++)
		{
			float z = find("ObjCar3Sikaku").transform.position.z;
			play("click ObjCar3Sikaku", "wait 1.5");
			// For example, with frames of 0.05 s, each frame keeps 1 - 4 × 0.05 = 0.8 of the
			// speed. A push of speed 10 then moves the car 10 × 0.05 × (1 + 0.8 + 0.64 + …) ≈ 2.5
			// units, and the speed falls under 0.1 after 21 frames, about 1.05 s, inside the 1.5 s
			// wait.
			Assert.InRange(find("ObjCar3Sikaku").transform.position.z, z + 1, z + 5);
			// A speed is set to exactly 0 once |x| + |y| + |z| falls under 0.1, so a rested car
			// shows 0, not a small remainder.
			Assert.Equal(0, find("ObjCar3Sikaku").rigidbody.velocity.z);
		}
		float end = find("ObjCar3Sikaku").transform.position.z;
		Assert.True(end >= 1130);
		// Once the car is past z 1130, a click leaves it exactly where it was.
		play("click ObjCar3Sikaku", "wait 1.5");
		Assert.Equal(end, find("ObjCar3Sikaku").transform.position.z);
	}

	[Fact]
	public void ClickLocksCursorAndKeyIOpensInventory()
	{
		Host.start("GameMain");
		play("key i");
		// Before any click has locked the cursor, key i opens no inventory.
		Assert.Null(find("PrefabAboutItem(Clone)"));
		play("click");
		Assert.True(Screen.lockCursor);
		Assert.Contains("\"Return\"", play("key i"));
		Assert.False(Screen.lockCursor);
		Assert.False(CameraChanger.getCameraEnabled());
		Assert.False(component<CharacterMotor>("First Person Controller").enabled);
		// With the inventory open, the camera and the motor are off, and the controller sits at x
		// -99999999.
		Assert.Equal(-99999999, find("First Person Controller").transform.position.x);
	}

	[Fact]
	public void DeadlyZonesLoadGameOver()
	{
		Host.start("GameMain");
		play("goto WaterChika");
		Assert.Equal("GameOver", Player.loadedLevel);
		// Host.start loads a fresh GameMain, since GameOver replaced it.
		Host.start("GameMain");
		play("goto GOGameOverCollider");
		Assert.Equal("GameOver", Player.loadedLevel);
	}

	[Fact]
	public void LightZonesSwitchLights()
	{
		Host.start("GameMain");
		play("goto LightOffChika");
		Assert.False(component<Light>("LightMain").enabled);
		Assert.True(component<Light>("LightPerson").enabled);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		play("goto LightOnChika");
		Assert.True(component<Light>("LightMain").enabled);
		// Each goto to CubeGate takes the player out of the zone before it, so that zone's
		// OnTriggerExit runs too.
		play("goto ObjShopColliderLightOff", "goto CubeGate");
		Assert.False(component<Light>("LightMain").enabled);
		play("goto PrefabColliderLightOnContena", "goto CubeGate");
		Assert.True(component<Light>("LightMain").enabled);
	}

	[Fact]
	public void HintZonesShowWhileTheirItemIsMissing()
	{
		Host.start("GameMain");
		Assert.Contains(SaveLoad.OKUJYOU_ARU, play("goto PrefabObjBuilding4DentyuuMsg"));
		Assert.Contains(SaveLoad.DAI_SAGASE, play("goto PrefabObjBuilding4WoodBoxMsg"));
		// With the ladder used up (9999), its hint zone no longer shows LADDER_SAGASE.
		SaveLoad.item7 = 9999;
		Assert.DoesNotContain(SaveLoad.LADDER_SAGASE, play("goto PrefabObjHouse4LadderMsg"));
	}

	[Fact]
	public void DigitTextShowsWhileInside()
	{
		Host.start("GameMain");
		play("goto ObjZuSankaku");
		Assert.True(component<Renderer>("ObjZuSankakuTxt10").enabled);
		play("goto CubeGate");
		Assert.False(component<Renderer>("ObjZuSankakuTxt10").enabled);
	}

	[Fact]
	public void LadderAndStairZonesSetClimbing()
	{
		// item2 is set to 9999 so that the stairs check can run, unlike DarkStairsSendPlayerBack,
		// which leaves item2 at 0.
		SaveLoad.item7 = 9999;
		SaveLoad.openPass1 = true;
		SaveLoad.item2 = 9999;
		Host.start("GameMain");
		// The wait adds a frame, so the zone gets OnTriggerStay after its OnTriggerEnter.
		play("goto PrefabObjHouse4LadderMsg", "wait 0.05");
		Assert.Equal(3.5f, controller().stepOffset);
		play("goto PrefabObjHouse4LadderMsgOff", "goto CubeGate");
		Assert.Equal(0.4f, controller().stepOffset);
		play("goto ObjStairChikaGO", "wait 0.05");
		Assert.Equal(90, controller().slopeLimit);
		play("goto ObjStairChikaGO2", "goto CubeGate");
		Assert.Equal(45, controller().slopeLimit);
	}

	[Fact]
	public void DarkStairsSendPlayerBack()
	{
		SaveLoad.openPass1 = true;
		Host.start("GameMain");
		Assert.Contains(SaveLoad.NOTHING_SEEN, play("goto ObjStairChikaGO", "wait 0.05"));
		// With item2 at 0, the stairs show NOTHING_SEEN and move the player to this fixed point.
		Assert.Equal(new Vector3(203.277f, 32, 232.4429f), find("First Person Controller").transform.position);
	}

	[Fact]
	public void SpeedZoneSlowsThePlayerInside()
	{
		Host.start("GameMain");
		play("goto CylinderJumpGO");
		// Inside the zone the forward speed drops to 15; outside, the sideways speed is back at
		// 35, the same value the backwards speed has in StartReplaysSavedProgress.
		Assert.Equal(15, component<CharacterMotor>("First Person Controller").movement.maxForwardSpeed);
		play("goto CubeGate");
		Assert.Equal(35, component<CharacterMotor>("First Person Controller").movement.maxSidewaysSpeed);
	}

	[Fact]
	public void VendingMachineExplodesInCheckZone()
	{
		Host.start("GameMain");
		// The pushed machine reaches the check zone: half a second in, an explosion clone is there
		// and the machine still stands; a second later the machine is gone.
		play("click PrefabObjVendingMachine1", "wait 0.5");
		Assert.NotNull(find("Explosion(Clone)"));
		Assert.NotNull(find("PrefabObjVendingMachine1"));
		play("wait 1");
		Assert.Null(find("PrefabObjVendingMachine1"));
	}
}
