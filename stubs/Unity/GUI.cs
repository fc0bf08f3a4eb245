// Stands in for the Unity engine (not on these machines): the immediate-mode GUI. Each control
// drawn in a frame is recorded for the host, and a click of the host's reaches the control under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public Texture image;
		public string tooltip;

		public GUIContent(Texture image, string tooltip)
		{
			this.image = image;
			this.tooltip = tooltip;
		}
	}

	// One control as drawn: its kind, its rectangle on screen, its text or image name, its tooltip.
	public class Control
	{
		public string kind;
		public Rect rect;
		public string text;
		public string tooltip;
		public float left;
		public float right;

		public override string ToString()
		{
			return kind + " \"" + text + "\" " + rect + (tooltip == null ? "" : " tooltip \"" + tooltip + "\"");
		}
	}

	public class GUI
	{
		public static string tooltip = string.Empty;
		// Every control of the last frame, in the order drawn.
		public static List<Control> controls = new List<Control>();
		// What the host typed, taken by the next text field.
		public static string typed;
		static Vector2 offset;
		static Stack<Vector2> offsets = new Stack<Vector2>();
		static bool used;

		internal static void begin()
		{
			controls = new List<Control>();
			tooltip = string.Empty;
			offset = Vector2.zero;
			offsets.Clear();
			used = false;
		}

		static Vector2 mouse
		{
			get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
		}

		static string nameOf(Texture t)
		{
			return t == null ? "null" : t.name;
		}

		static Control draw(string kind, Rect r, string text, string tip)
		{
			Control c = new Control();
			c.kind = kind;
			c.rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			c.text = text;
			c.tooltip = tip;
			controls.Add(c);
			if (tip != null && c.rect.Contains(mouse)) tooltip = tip;
			return c;
		}

		// True where this frame's click falls in the control and no control before took it.
		static bool click(Control c)
		{
			if (used || !Input.GetMouseButtonDown(0) || !c.rect.Contains(mouse)) return false;
			used = true;
			return true;
		}

		public static void Box(Rect position, string text)
		{
			draw("Box", position, text, null);
		}

		public static void Label(Rect position, string text)
		{
			draw("Label", position, text, null);
		}

		public static void Label(Rect position, Texture image)
		{
			draw("Label", position, nameOf(image), null);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			draw("Texture", position, nameOf(image), null);
		}

		public static bool Button(Rect position, string text)
		{
			return click(draw("Button", position, text, null));
		}

		public static bool Button(Rect position, Texture image)
		{
			return click(draw("Button", position, nameOf(image), null));
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return click(draw("Button", position, nameOf(content.image), content.tooltip));
		}

		public static string TextArea(Rect position, string text)
		{
			draw("TextArea", position, text, null);
			return text;
		}

		public static string TextField(Rect position, string text)
		{
			if (typed != null) text = typed;
			typed = null;
			draw("TextField", position, text, null);
			return text;
		}

		// Takes the value where the click falls.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Control c = draw("Slider", position, null, null);
			if (click(c)) value = leftValue + (mouse.x - c.rect.x) / c.rect.width * (rightValue - leftValue);
			c.text = value.ToString();
			c.left = leftValue;
			c.right = rightValue;
			return value;
		}

		public static void BeginGroup(Rect position)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = offsets.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			EndGroup();
		}
	}
}
