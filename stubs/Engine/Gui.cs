// Stand-in for Unity's immediate-mode GUI: every GUI.* and Graphics.DrawTexture call of a frame
// is recorded as one line (kind, screen rect, text, texture name), not rendered.
// GUI.Button answers the click that the host's input releases inside its screen rect.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public RectOffset padding = new RectOffset();
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(System.Type type)
		{
			return (ScriptableObject)System.Activator.CreateInstance(type);
		}
	}

	public sealed class GUISkin : ScriptableObject
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>One recorded GUI call of a frame.</summary>
	public sealed class DrawCall
	{
		public string kind;
		public Rect rect;
		public string text;
		public string texture;
		public bool enabled;

		public override string ToString()
		{
			string line = kind + " " + rect;
			if (!string.IsNullOrEmpty(text)) line += " \"" + text + "\"";
			if (!string.IsNullOrEmpty(texture)) line += " [" + texture + "]";
			if (!enabled) line += " (disabled)";
			return line;
		}
	}

	public static class GUI
	{
		static readonly Stack<Vector2> s_groups = new Stack<Vector2>();
		static GUISkin s_defaultSkin;

		public static bool enabled = true;
		public static Color color = Color.white;

		public static GUISkin skin
		{
			get { return s_skin ?? (s_defaultSkin ?? (s_defaultSkin = new GUISkin())); }
			set { s_skin = value; }
		}
		static GUISkin s_skin;

		/// <summary>Resets the per-frame state before the frame's OnGUI calls.</summary>
		internal static void BeginFrame()
		{
			s_groups.Clear();
			enabled = true;
			color = Color.white;
			s_skin = null;
			s_clickTaken = false;
		}

		static bool s_clickTaken;

		static Rect ToScreen(Rect r)
		{
			Vector2 offset = s_groups.Count > 0 ? s_groups.Peek() : Vector2.zero;
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		static Rect Record(string kind, Rect position, string text, Texture texture)
		{
			Rect screen = ToScreen(position);
			Engine.s_drawn.Add(new DrawCall { kind = kind, rect = screen, text = text, texture = texture != null ? texture.name : null, enabled = enabled });
			return screen;
		}

		static Texture Background(GUIStyle style) { return style != null ? style.normal.background : null; }

		public static void BeginGroup(Rect position) { BeginGroup(position, string.Empty); }

		public static void BeginGroup(Rect position, string text)
		{
			Rect screen = ToScreen(position);
			s_groups.Push(new Vector2(screen.x, screen.y));
		}

		public static void EndGroup()
		{
			if (s_groups.Count > 0) s_groups.Pop();
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, Background(style)); }
		public static void Label(Rect position, Texture image) { Record("Label", position, null, image); }

		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, Background(style)); }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, image); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, text, Background(style))); }

		/// <summary>True for the first enabled button under a click released in this frame.</summary>
		static bool Clicked(Rect screen)
		{
			// Any release inside the rect counts, wherever the press began; Unity's GUI.Button
			// fires only when the press also began on that same button.
			if (!enabled || s_clickTaken || !Input.s_releasedThisFrame) return false;
			if (!screen.Contains(Input.s_guiPoint)) return false;
			s_clickTaken = true;
			return true;
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			// The source rect and the four border widths are ignored and the texture is only
			// recorded, whole; Unity's Graphics.DrawTexture draws just the sourceRect part of the
			// texture, with those borders kept unscaled.
			Engine.s_drawn.Add(new DrawCall { kind = "Texture", rect = screenRect, texture = texture != null ? texture.name : null, enabled = true });
		}
	}
}
