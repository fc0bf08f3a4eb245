/*
 * Registers, under each scene name, a delegate with Player.Register that builds the scene's
 * objects in code with the names and components the scripts look up. GameMain places the First
 * Person Controller from SaveLoad.cameraPosition and adds its scripts. It lays every SOLIDS object
 * 10 units apart along x at z 0, and one trigger zone for each "is" flag of ItemObject 10 units
 * apart at z 100. Objects made by template are removed from Player.objects, so the scripts reach
 * them only through the returned Transform.
 */
using UnityEngine;
using System;
using System.Reflection;

/// <summary>
/// Makes each scene's objects in code, with what the scripts look up, and registers each under its
/// scene name. Objects stand some 10 units apart, so that a click or a zone reaches one at a time.
/// </summary>
public class Scenes
{
	/// <summary>
	/// The index sets the x position: ItemBar at 0, ItemDryCell at 10, and so on to ObjCar3Sikaku,
	/// the 59th, at x 580.
	/// </summary>
	static string[] SOLIDS = {
		"ItemBar", "ItemDryCell", "ItemFlashlight", "ItemKeyBlue", "ItemKeyRed", "ItemKnife", "ObjCarKei", "ObjCarRope",
		"PrefabObjMap", "PrefabObjMemoBlack", "PrefabObjMemoBlue", "PrefabObjMemoGray", "PrefabObjMemoGreen", "PrefabObjMemoRed",
		"PrefabObjMemoYellow", "PrefabObjMemoColor", "ItemSpanner", "WoodBoxBefore", "WoodBoxAfter", "PrefabObjBuilding4WoodBoxCheck",
		"ObjBicycle", "ItemLadderAfter", "ObjGomiChika", "ObjDoorChika", "ObjDoorBoard", "ObjBtnBo2Chika", "ObjBtnBoChika",
		"ObjBtnBtnChika", "ObjElevatorChika", "ObjBtnChikaKabe", "ObjBtnBo2KeYBlue", "ObjBtnBoxKeyblue", "ObjBtnBokeyblue",
		"ObjElevator", "CubeGate", "ObjGate", "ObjHouseKeyRedDoor1", "ObjHouseKeyRedDoor2", "PrefabObjVendingMachine0",
		"PrefabObjVendingMachine1", "PrefabObjVendingMachine2", "PrefabObjVendingMachine3", "PrefabObjVendingMachine4",
		"PrefabObjVendingMachine5", "PrefabObjVendingMachine6", "ObjChikaTanaa1", "ObjChikaTanaa2", "ObjChikaTanaa3",
		"PrefabCoin1", "PrefabCoin2", "PrefabCoin3", "PrefabCoin4", "PrefabCoin5", "PrefabCoin6", "PrefabCoin7", "PrefabCoin8",
		"PrefabCoin9", "PrefabCoin10", "ObjCar3Sikaku" };
	/// <summary>
	/// Each sound is an object named for it with an AudioSource.
	/// </summary>
	static string[] SOUNDS = { "getItem", "idou2", "water1", "kachi", "save", "gooon", "ending" };

	public static void register()
	{
		Player.Register("MenuTitle", delegate {
			new GameObject("CameraTitle");
			new GameObject("TxtTitle").AddComponent<Renderer>();
			new GameObject("title2").AddComponent<AudioSource>();
			GameObject title = new GameObject("Title");
			title.AddComponent<MenuTitle>();
			title.AddComponent<Opening>();
		});
		Player.Register("NewScene", delegate {});
		foreach (Type screen in new Type[] { typeof(GameOver), typeof(Ending), typeof(Error) })
		{
			// Each delegate captures its own copy, so GameOver, Ending and Error each build their
			// own text object and script.
			Type script = screen;
			Player.Register(script.Name, delegate {
				// For example, TxtGameOver for the GameOver scene.
				GameObject text = new GameObject("Txt" + script.Name);
				text.AddComponent<Renderer>();
				text.AddComponent(script);
			});
		}
		Player.Register("GameMain", gameMain);
	}

	static GameObject at(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static GameObject text(string name)
	{
		GameObject o = new GameObject(name);
		// Text objects start with the renderer off.
		o.AddComponent<Renderer>().enabled = false;
		o.AddComponent<TextMesh>();
		return o;
	}

	// Not in the scene until instantiated.
	static Transform template(string name)
	{
		GameObject o = new GameObject(name);
		Player.objects.Remove(o);
		return o.transform;
	}

	static void clip(string name, string clipName, float length)
	{
		AnimationClip c = new AnimationClip();
		c.length = length;
		// Throws if the named object is not yet built, so clips are added only after the SOLIDS
		// loop.
		GameObject.Find(name).AddComponent<Animation>().AddClip(c, clipName);
	}

	static void gameMain()
	{
		// Takes only x and z of the saved position, so y stays 0; a new game uses the default (0,
		// 0, -50).
		GameObject player = at("First Person Controller", SaveLoad.cameraPosition.x, SaveLoad.cameraPosition.z);
		CharacterController controller = player.AddComponent<CharacterController>();
		// A box 1 wide, 2 high and 1 deep.
		controller.size = new Vector3(1, 2, 1);
		controller.stepOffset = 0.4f;
		player.AddComponent<CharacterMotor>();
		player.AddComponent<GameMain>();
		player.AddComponent<GameMainAboutItemBtn>();
		player.AddComponent<CameraChanger>();
		player.AddComponent<Msg>();
		new GameObject("Main Camera").AddComponent<Camera>();
		Texture2D crosshairImg = new Texture2D(16, 16);
		crosshairImg.name = "crosshair";
		new GameObject("crosshair").AddComponent<Crosshair>().crosshairImg = crosshairImg;

		GameObject aboutItem = new GameObject("GOAboutItem");
		aboutItem.AddComponent<PrefabScript>().PrefabAboutItem = template("PrefabAboutItem");
		aboutItem.AddComponent<AboutItem>();
		text("GOAboutItemMemo");
		for (int i = 1; i <= 3; i++)
		{
			GameObject o = new GameObject("GOPassword" + i);
			// Sets PrefabPassword1 to 3 and isPass1 to 3 by name through reflection; GetField
			// gives null for a field that does not exist, and SetValue then throws.
			typeof(PrefabScript).GetField("PrefabPassword" + i).SetValue(o.AddComponent<PrefabScript>(), template("PrefabPassword" + i));
			typeof(Password).GetField("isPass" + i).SetValue(o.AddComponent<Password>(), true);
		}

		foreach (string sound in SOUNDS) new GameObject(sound).AddComponent<AudioSource>();
		new GameObject("LightMain").AddComponent<Light>();
		new GameObject("LightPerson").AddComponent<Light>().enabled = false;
		// Dark grey ambient light; show prints it.
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		new GameObject("CameraEnding").AddComponent<Camera>().enabled = false;
		foreach (string name in new string[] { "CameraEndingTxt", "CameraEndingCoin", "ObjZuEnTxt100", "ObjZuSankakuTxt10", "ObjZuSikakuTxt1" }) text(name);

		// A row of solid objects at z 0; the car stands at z 1100, short of its stop at 1130.
		for (int i = 0; i < SOLIDS.Length; i++)
		{
			GameObject o = at(SOLIDS[i], i * 10, SOLIDS[i] == "ObjCar3Sikaku" ? 1100 : 0);
			o.AddComponent<Renderer>();
			o.AddComponent<Collider>();
			// Only the vending machines, shelves and car get a Rigidbody.
			if (SOLIDS[i].StartsWith("PrefabObjVendingMachine") || SOLIDS[i].StartsWith("ObjChikaTanaa") || SOLIDS[i] == "ObjCar3Sikaku") o.AddComponent<Rigidbody>();
		}
		// The red key's box is a trigger rather than a solid.
		GameObject.Find("ItemKeyRed").collider.isTrigger = true;
		GameObject.Find("ItemLadderAfter").renderer.enabled = false;
		GameObject.Find("WoodBoxAfter").renderer.enabled = false;
		// The "after" box starts hidden and without collision.
		GameObject.Find("WoodBoxAfter").collider.enabled = false;
		clip("ObjGate", "moveGate", 5);
		clip("ObjElevator", "ElevatorKeyBlue", 2.8f);
		clip("ObjElevatorChika", "ElevatorChika", 3);

		// A row of zones at z 100, one for each flag of ItemObject; the check zone stands in front
		// of a vending machine, which a click knocks into it.
		int x = 0;
		// Only public fields whose names start with "is" make zones, and x grows by 10 for each
		// one.
		foreach (FieldInfo flag in typeof(ItemObject).GetFields())
		{
			if (!flag.Name.StartsWith("is")) continue;
			// A flag named isFoo names its zone Foo; isChikaWater alone is named WaterChika.
			GameObject o = at(flag.Name == "isChikaWater" ? "WaterChika" : flag.Name.Substring(2), x, 100);
			x += 10;
			Collider zone = o.AddComponent<Collider>();
			zone.isTrigger = true;
			zone.size = new Vector3(4, 4, 4);
			// Sets only this zone's own flag on its ItemObject.
			flag.SetValue(o.AddComponent<ItemObject>(), true);
		}
		// Needs an ItemObject flag whose name gives GOCheckcollider; without one, check is null
		// and the next line throws.
		GameObject check = GameObject.Find("GOCheckcollider");
		// PrefabObjVendingMachine1 is index 39, so it stands at (390, 0, 0) and the check zone at
		// (390, 1, 3).
		check.transform.position = GameObject.Find("PrefabObjVendingMachine1").transform.position + new Vector3(0, 1, 3);
		check.GetComponent<ItemObject>().explosion = template("Explosion").gameObject;
	}
}
