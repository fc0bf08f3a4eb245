// Stands in for the Unity engine (not on these machines): the player's frame loop over the loaded
// scene, with the engine's static services. The host registers each scene by name and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Player
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static string loadedLevel;
		// Sounds and clips played since the host last cleared it.
		public static List<string> played = new List<string>();
		public static bool quit;
		internal static string pendingLevel;
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<Routine> routines = new List<Routine>();
		static List<Collider[]> inside = new List<Collider[]>();
		// Each second a pushed body loses DRAG times its speed, until it rests.
		const float DRAG = 4;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
		}

		public static void Register(string level, Action build)
		{
			levels[level] = build;
		}

		// Replaces the scene with the one registered under that name.
		public static void Load(string level)
		{
			objects.Clear();
			routines.Clear();
			inside.Clear();
			loadedLevel = level;
			levels[level]();
		}

		internal static void log(string message)
		{
			Console.Error.WriteLine(message);
		}

		static bool alive(Component c)
		{
			return c.gameObject.active && objects.Contains(c.gameObject) && c.gameObject.components.Contains(c);
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component c in o.components)
				{
					if (c is MonoBehaviour && o.active) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		// One frame: Awake, Start, physics and triggers, Update, coroutines, OnGUI, then a pending
		// load. Returns true where a level was loaded.
		public static bool Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.awoken && alive(b))
				{
					b.awoken = true;
					b.send("Awake");
				}
			}
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.started && b.enabled && alive(b))
				{
					b.started = true;
					IEnumerator r = b.send("Start") as IEnumerator;
					if (r != null) b.StartCoroutine(r);
				}
			}
			physics(deltaTime);
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.enabled && alive(b)) b.send("Update");
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!alive(r.owner)) routines.Remove(r);
				else if (Time.time >= r.until && !(r.body.Current is WWW && !((WWW)r.body.Current).isDone)) step(r);
			}
			GUI.begin();
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.enabled && alive(b)) b.send("OnGUI");
			}
			if (pendingLevel == null) return false;
			string level = pendingLevel;
			pendingLevel = null;
			Load(level);
			return true;
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			step(r);
		}

		// Runs a coroutine to its next yield.
		static void step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				log(r.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
		}

		// Moves each rigidbody by its velocity, which a plain drag slows until the body rests; then
		// tells the triggers who came, stayed or left.
		static void physics(float deltaTime)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in objects)
			{
				if (o.rigidbody != null)
				{
					Vector3 v = o.rigidbody.velocity;
					o.transform.position = o.transform.position + v * deltaTime;
					v = v * Math.Max(0, 1 - DRAG * deltaTime);
					o.rigidbody.velocity = Math.Abs(v.x) + Math.Abs(v.y) + Math.Abs(v.z) < 0.1f ? new Vector3(0, 0, 0) : v;
				}
				foreach (Component c in o.components)
				{
					if (c is Collider && o.active && ((Collider)c).enabled) colliders.Add((Collider)c);
				}
			}
			List<Collider[]> now = new List<Collider[]>();
			foreach (Collider t in colliders)
			{
				if (!t.isTrigger) continue;
				foreach (Collider c in colliders)
				{
					if (c.gameObject != t.gameObject && t.contains(c.transform.position)) now.Add(new Collider[] { t, c });
				}
			}
			foreach (Collider[] pair in now)
			{
				trigger(pair, find(inside, pair) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (Collider[] pair in inside)
			{
				if (!find(now, pair) && objects.Contains(pair[0].gameObject) && objects.Contains(pair[1].gameObject)) trigger(pair, "OnTriggerExit");
			}
			inside = now;
		}

		static bool find(List<Collider[]> pairs, Collider[] pair)
		{
			foreach (Collider[] p in pairs)
			{
				if (p[0] == pair[0] && p[1] == pair[1]) return true;
			}
			return false;
		}

		// A message that returns a coroutine runs as one.
		static void trigger(Collider[] pair, string message)
		{
			foreach (Component c in pair[0].gameObject.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.enabled || !alive(b)) continue;
				IEnumerator r = b.send(message, pair[1]) as IEnumerator;
				if (r != null) b.StartCoroutine(r);
			}
		}
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, LinuxPlayer }

	// This program is a standalone player, never a web player, and has no page address.
	public class Application
	{
		public static string openedURL;

		public static string absoluteURL { get { return string.Empty; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isWebPlayer { get { return false; } }
		public static string srcValue { get { return string.Empty; } }

		// Takes effect after this frame.
		public static void LoadLevel(string name)
		{
			Player.pendingLevel = name;
		}

		public static void Quit()
		{
			Player.quit = true;
		}

		// No browser here: the address is kept for the host.
		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	// Set by the host for a frame.
	public class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static bool mouseDown;
		public static string key;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKey(string name)
		{
			return name == key;
		}
	}

	public class Screen
	{
		public static bool lockCursor;
		public static int width { get { return 600; } }
		public static int height { get { return 450; } }
	}

	public class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Physics
	{
		// Hits the nearest enabled solid box that the ray enters, not the one it starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject o in Player.objects)
			{
				Collider c = o.collider;
				if (c == null || !o.active || !c.enabled || c.isTrigger) continue;
				float d = c.enter(origin, direction);
				if (d >= 0 && (hitInfo.collider == null || d < hitInfo.distance))
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class RenderSettings
	{
		public static Color ambientLight;
	}

	public class AudioListener
	{
		public static float volume = 1;
	}
}
