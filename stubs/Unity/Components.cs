// Stands in for the Unity engine (not on these machines): the built-in components.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class AudioSource : Behaviour
	{
		// Counted so that the host can show the sound.
		public void Play()
		{
			Player.played.Add(name);
		}
	}

	public class Camera : Behaviour {}

	public class Light : Behaviour {}

	// A box centred at its object.
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool contains(Vector3 p)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2 && System.Math.Abs(p.z - c.z) <= size.z / 2;
		}

		// The distance at which a ray from outside enters the box, or -1.
		internal float enter(Vector3 origin, Vector3 direction)
		{
			if (contains(origin)) return -1;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] c = { transform.position.x, transform.position.y, transform.position.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (System.Math.Abs(o[i] - c[i]) > h[i]) return -1;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return (near >= 0 && near <= far) ? near : -1;
		}
	}

	public class CharacterController : Collider
	{
		public float slopeLimit = 45;
		public float stepOffset = 0.3f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// A force of one physics step (0.02 s) on a mass of 1.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}
	}

	public class AnimationClip
	{
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.clip = clip;
			states[newName] = state;
		}

		public AnimationState this[string clipName]
		{
			get { return states[clipName]; }
		}

		// Plays a clip of this object, counted like a sound.
		public bool Play(string clipName)
		{
			if (!states.ContainsKey(clipName)) return false;
			Player.played.Add(clipName);
			return true;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
