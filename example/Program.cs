/*
 * Drives the game's scripts from a text console, one command a line. Main registers the scenes,
 * puts the PlayerPrefs file beside the program and loads the first scene, which is the first
 * argument or MenuTitle. It then reads lines until input ends or Player.quit is set. Each command
 * in Host.run sets the mouse, a key or typed text, or moves the First Person Controller, then runs
 * frames through frame. After each command except show, Host.report prints the scene, what was
 * played and the controls that overlap the screen.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.IO;

/// <summary>
/// Does what the Unity player does: loads a scene, runs its frames and passes on the player's input,
/// one command a line, printing after each what is on screen.
/// </summary>
public class Host
{
	/// <summary>
	/// Seconds per frame: wait 1 runs 20 frames, and wait 0.02 runs none, being under half a frame.
	/// </summary>
	public const float FRAME = 0.05f;

	public static void start(string level)
	{
		// Cleared before the load so the first report lists only what the first scene played.
		Player.played.Clear();
		Player.Load(level);
		frame();
	}

	// One frame with the input set, then a frame for each scene it loaded.
	static void frame()
	{
		bool loaded = Player.Frame(FRAME);
		// Input is cleared after the first frame, so a click, key or typed text reaches the
		// scripts once, even when more frames follow for loads.
		Input.mouseDown = false;
		Input.mouseHeld = false;
		Input.key = null;
		GUI.typed = null;
		// Runs at most five further frames, and only while each returns true, so a chain of loads
		// settles before the report without a scene that loads every frame holding the host
		// forever.
		for (int i = 0; loaded && i < 5; i++) loaded = Player.Frame(FRAME);
	}

	static GameObject find(string name)
	{
		foreach (GameObject o in Player.objects)
		{
			if (o.name == name) return o;
		}
		return null;
	}

	// Rests the mouse at a point counted from the screen's top, as the GUI counts.
	static void moveTo(float x, float y)
	{
		// Input.mousePosition counts y from the bottom: on a screen 600 high, a GUI y of 100
		// becomes 500.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
	}

	// A click's frame, then a frame that shows what it did.
	static void clickAt(float x, float y)
	{
		moveTo(x, y);
		Input.mouseDown = true;
		Input.mouseHeld = true;
		frame();
		// This second frame runs with the input already cleared, so the controls it records show
		// the click's outcome.
		frame();
	}

	static Control control(string label)
	{
		foreach (Control c in GUI.controls)
		{
			// Matches text or tooltip; the first control in draw order wins.
			if (c.text == label || c.tooltip == label) return c;
		}
		return null;
	}

	public static string run(string line)
	{
		// Splits at the first space only, so a label or typed text keeps its inner spaces.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		GameObject player = GameObject.Find("First Person Controller");
		switch (words[0])
		{
		case "click":
			// Stands the distance in front of the object's box, facing it; with no name, clicks where it is.
			if (arg != string.Empty)
			{
				string[] args = arg.Split(' ');
				GameObject target = GameObject.Find(args[0]);
				// A named click and goto need the First Person Controller, which only GameMain
				// builds.
				if (target == null || player == null) return "no " + args[0] + " here";
				float distance = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 0.5f;
				float half = target.collider == null ? 0 : target.collider.size.z / 2;
				// Example: a box 1 deep at z 0 and the default distance 0.5 put the player at z
				// -1. With angles zero the player faces +z.
				player.transform.position = target.transform.position + new Vector3(0, 0, -half - distance);
				player.transform.eulerAngles = new Vector3(0, 0, 0);
			}
			// Clicks the screen centre.
			clickAt(Screen.width / 2, Screen.height / 2);
			break;
		case "goto":
			GameObject place = GameObject.Find(arg);
			if (place == null || player == null) return "no " + arg + " here";
			player.transform.position = place.transform.position;
			frame();
			break;
		case "key":
			Input.key = arg;
			frame();
			break;
		case "press":
			Control button = control(arg);
			if (button == null) return "no " + arg + " on screen";
			clickAt(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
			break;
		case "point":
			Control over = control(arg);
			if (over == null) return "no " + arg + " on screen";
			moveTo(over.rect.x + over.rect.width / 2, over.rect.y + over.rect.height / 2);
			frame();
			break;
		case "type":
			GUI.typed = arg;
			frame();
			break;
		case "slide":
			// Takes the first slider in draw order.
			Control slider = GUI.controls.Find(delegate(Control c) { return c.kind == "Slider"; });
			if (slider == null) return "no slider on screen";
			float value = float.Parse(arg, CultureInfo.InvariantCulture);
			// Inverse of HorizontalSlider: a slider at x 10, 200 wide, from 0 to 1, gets value
			// 0.25 as a click at x 60.
			clickAt(slider.rect.x + (value - slider.left) / (slider.right - slider.left) * slider.rect.width, slider.rect.y + slider.rect.height / 2);
			break;
		case "wait":
			for (float t = float.Parse(arg, CultureInfo.InvariantCulture); t > FRAME / 2; t -= FRAME) frame();
			break;
		case "show":
			return show(arg);
		default:
			return "commands: click [NAME [DISTANCE]], goto NAME, key K, press LABEL, point LABEL, type TEXT, slide VALUE, wait SECONDS, show NAME";
		}
		return report();
	}

	// The scene, the sounds played, and the controls on screen.
	public static string report()
	{
		string s = "scene: " + Player.loadedLevel + (Screen.lockCursor ? ", cursor locked" : "");
		if (Player.played.Count > 0) s += "\nplayed: " + string.Join(", ", Player.played.ToArray());
		// Cleared so each report lists only what played since the one before.
		Player.played.Clear();
		foreach (Control c in GUI.controls)
		{
			// Keeps a control if any part of its rectangle lies on screen.
			if (c.rect.x < Screen.width && c.rect.y < Screen.height && c.rect.x + c.rect.width > 0 && c.rect.y + c.rect.height > 0) s += "\n  " + c;
		}
		return s;
	}

	static string show(string name)
	{
		GameObject o = find(name);
		if (o == null) return name + ": not in the scene";
		string s = name + ": position " + o.transform.position + ", angles " + o.transform.eulerAngles + (o.active ? ", active" : ", inactive");
		foreach (Component c in o.components)
		{
			if (c is Renderer) s += ", renderer " + on(((Renderer)c).enabled) + " " + ((Renderer)c).material.color;
			if (c is Collider) s += ", collider " + on(((Collider)c).enabled) + (((Collider)c).isTrigger ? " trigger" : "");
			if (c is CharacterController) s += ", slope " + ((CharacterController)c).slopeLimit + " step " + ((CharacterController)c).stepOffset;
			if (c is CharacterMotor) s += ", speed " + ((CharacterMotor)c).movement.maxForwardSpeed;
			if (c is TextMesh) s += ", text \"" + ((TextMesh)c).text + "\"";
			// The ambient colour is printed with every light.
			if (c is Light) s += ", light " + on(((Light)c).enabled) + ", ambient " + RenderSettings.ambientLight;
			if (c is Camera) s += ", camera " + on(((Camera)c).enabled);
		}
		return s;
	}

	static string on(bool enabled)
	{
		return enabled ? "on" : "off";
	}
}

public class Program
{
	public static void Main(string[] args)
	{
		Scenes.register();
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Host.start(args.Length > 0 ? args[0] : "MenuTitle");
		Console.WriteLine(Host.report());
		string line;
		// Stops when a script sets Player.quit or input ends; blank lines are skipped.
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() != string.Empty) Console.WriteLine(Host.run(line));
		}
	}
}
