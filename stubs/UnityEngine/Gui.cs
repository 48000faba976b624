// Stand-in for the Unity engine's immediate GUI (GUI, GUILayout, styles and skins).
// Each control drawn is recorded with its text, style name and rect in screen pixels (y down).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public float fixedWidth, fixedHeight;

		// a style named in the code is looked up in the current skin
		public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	public class GUILayoutOption
	{
		internal float minHeight;
	}

	public static class GUI
	{
		static GUISkin _skin;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		public static Color color;
		public static Matrix4x4 matrix;

		public static GUISkin skin { get { return _skin ?? defaultSkin; } set { _skin = value; } }

		// each OnGUI starts from the default state
		internal static void Reset()
		{
			_skin = null;
			color = Color.white;
			matrix = Matrix4x4.identity;
			groups.Clear();
			GUILayout.Reset();
		}

		internal static Vector2 Offset { get { return groups.Count == 0 ? Vector2.zero : groups.Peek(); } }

		public static void BeginGroup(Rect r) { Vector2 o = Offset; groups.Push(new Vector2(o.x + r.x, o.y + r.y)); }
		public static void EndGroup() { groups.Pop(); }

		public static bool Button(Rect r, string text, GUIStyle style) { return Engine.Clicked(Record(text, style, r)); }
		public static void Box(Rect r, string text, GUIStyle style) { Record(text, style, r); }

		internal static Rect Record(string text, GUIStyle style, Rect r)
		{
			Vector2 o = Offset, p = matrix.Apply(r.x + o.x, r.y + o.y);
			Rect s = new Rect(p.x, p.y, r.width * matrix.sx, r.height * matrix.sy);
			Engine.drawing.Add(new GuiControl(Engine.Plain(text), style == null ? "" : style.name, s));
			return s;
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Matrix4x4 m = GUI.matrix;
			GUI.matrix = new Matrix4x4 {
				sx = scale.x * m.sx, sy = scale.y * m.sy,
				tx = scale.x * m.tx + pivot.x * (1 - scale.x), ty = scale.y * m.ty + pivot.y * (1 - scale.y) };
		}
	}

	// areas stack rows and clip what falls outside them; a horizontal group places left to right; FlexibleSpace counts as zero
	public static class GUILayout
	{
		class Area { public Rect clip = new Rect(0, 0, Screen.width, Screen.height); public float left, x, y, rowHeight; public bool horizontal; }
		static readonly Stack<Area> areas = new Stack<Area>();

		internal static void Reset() { areas.Clear(); areas.Push(new Area()); }

		public static void BeginArea(Rect r) { areas.Push(new Area { clip = r, left = r.x, x = r.x, y = r.y }); }
		public static void EndArea() { areas.Pop(); }

		public static void BeginHorizontal() { Area a = areas.Peek(); a.horizontal = true; a.x = a.left; a.rowHeight = 0; }
		public static void EndHorizontal() { Area a = areas.Peek(); a.horizontal = false; a.y += a.rowHeight; }

		public static void Space(float pixels) { Area a = areas.Peek(); if (a.horizontal) a.x += pixels; else a.y += pixels; }
		public static void FlexibleSpace() { }

		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption { minHeight = minHeight }; }

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Place(text, style, options); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Rect? r = Place(text, style, options);
			return r != null && Engine.Clicked(r.Value);
		}

		static Rect? Place(string text, GUIStyle style, GUILayoutOption[] options)
		{
			Area a = areas.Peek();
			string plain = Engine.Plain(text);
			int fs = style.fontSize > 0 ? style.fontSize : 16;
			string[] lines = plain.Split('\n');
			// Sizes are estimated rather than measured with a font. A character above U+2000
			// counts as the full font size and any other character as 0.55 of it. So "Play" at the
			// default size 16 is 35.2 wide and 19.2 high, while Unity measures the text with the
			// style's font.
			float w = style.fixedWidth > 0 ? style.fixedWidth : plain.Length == 0 ? 32 : lines.Max(l => l.Sum(c => c > 0x2000 ? fs : fs * 0.55f));
			float h = style.fixedHeight > 0 ? style.fixedHeight : plain.Length == 0 ? 32 : lines.Length * fs * 1.2f;
			foreach (GUILayoutOption o in options) h = Mathf.Max(h, o.minHeight);
			Rect r = new Rect(a.horizontal ? a.x : a.left, a.y, w, h);
			if (a.horizontal) { a.x += w; a.rowHeight = Mathf.Max(a.rowHeight, h); } else a.y += h;
			Rect c = a.clip;
			if (r.y >= c.y + c.height || r.y + r.height <= c.y || r.x >= c.x + c.width || r.x + r.width <= c.x) return null;
			return GUI.Record(text, style, r);
		}
	}

	// what one control drew in the last frame
	public class GuiControl
	{
		public readonly string text, style;
		public readonly Rect rect;
		public GuiControl(string text, string style, Rect rect) { this.text = text; this.style = style; this.rect = rect; }
	}
}
