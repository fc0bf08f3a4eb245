using UnityEngine;
using System.IO;
using Xunit;

// The engine's state is shared: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as the host joins them. Each test starts a new game: the progress that the
/// tests rely on is set here, and the saved game goes to a file of the test's own.
/// </summary>
public class GameTest
{
	static bool registered;

	public GameTest()
	{
		if (!registered) Scenes.register();
		registered = true;
		for (int i = 1; i <= 20; i++) typeof(SaveLoad).GetField("item" + i).SetValue(null, 0);
		foreach (string flag in new string[] { "openPass1", "openPass2", "openPass3", "clickChikaElevatorBtn", "clickChikaKabeBtn", "isEnding", "moveKeyBlueElevator" })
		{
			typeof(SaveLoad).GetField(flag).SetValue(null, false);
		}
		for (int i = 1; i <= 10; i++) typeof(SaveLoad).GetField("hasCoin" + i).SetValue(null, false);
		SaveLoad.SELECTED_ITEM = "NO_SELECTED_ITEM";
		SaveLoad.ITEM_IMG3 = Resources.Load("item/flashlight") as Texture2D;
		SaveLoad.cameraPosition = new Vector3(0, 0, -50);
		SaveLoad.cameraEulerAngles = new Vector3(0, 0, 0);
		Screen.lockCursor = false;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt");
		Input.mousePosition = new Vector3(0, 0, 0);
	}

	// Runs the host's commands; returns the last report.
	protected static string play(params string[] commands)
	{
		string report = null;
		foreach (string command in commands) report = Host.run(command);
		return report;
	}

	protected static GameObject find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T component<T>(string name) where T : Component
	{
		return find(name).GetComponent<T>();
	}
}
