// Stands in for the Unity engine (not on these machines): objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Removes an object from the scene or a component from its object; null is ignored.
		public static void Destroy(Object obj)
		{
			// Removal takes effect at once in this stub, unlike Unity, where Destroy waits until
			// after the current Update loop.
			if (obj != null) obj.destroy();
		}

		internal virtual void destroy() {}

		// Clones a template object with its components as "Name(Clone)" in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null) source = ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components)
			{
				// Components are copied field by field, their awoken and started flags included,
				// and Awake waits for the next Frame; Unity's Instantiate calls Awake on an active
				// clone at once.
				if (!(c is Transform)) clone.attach((Component)c.MemberwiseClone());
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public bool active = true;
		public Transform transform;

		// A new object goes into the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		// Finds an active object of the loaded scene by name.
		public static GameObject Find(string name)
		{
			foreach (GameObject o in Player.objects)
			{
				// Only an exact name matches in this stub, unlike Unity, where Find also takes a
				// path through parents with slashes.
				if (o.active && o.name == name) return o;
			}
			return null;
		}

		internal override void destroy()
		{
			Player.objects.Remove(this);
		}

		internal Component attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			return attach((Component)Activator.CreateInstance(type));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal override void destroy()
		{
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Player.startCoroutine(this, routine);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		// Calls a message by name, private or public, as Unity does; a fault is logged and play goes on.
		internal object send(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Player.log(GetType().Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;

		// Degrees, kept between 0 and 360.
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
		}

		static float wrap(float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public Quaternion rotation
		{
			get { return new Quaternion(angles); }
			set { eulerAngles = value.euler; }
		}

		// Unity turns about z, then x, then y.
		public Vector3 forward
		{
			get
			{
				double x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180;
				return new Vector3((float)(Math.Cos(x) * Math.Sin(y)), (float)-Math.Sin(x), (float)(Math.Cos(x) * Math.Cos(y)));
			}
		}
	}
}
