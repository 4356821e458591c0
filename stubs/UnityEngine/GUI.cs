// Engine stand-in: Unity's immediate-mode GUI. OnGUI runs once per input event, then once for Repaint. Controls
// answer as Unity's do for that sequence (a Button is true on the mouse-up inside it that follows a mouse-down
// inside it). Nothing is rendered: what Repaint draws is recorded in EngineHost.drawn (kind, screen rect, text).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12 }
	public enum FocusType { Native }
	public enum TextAnchor { UpperCenter = 1, MiddleCenter = 4 }
	public enum TextClipping { Overflow }
	public enum ScaleMode { ScaleToFit = 2 }

	public struct DrawRecord
	{
		public string kind, text, style;
		public Rect rect;
		public override string ToString() => $"{kind} [{rect.x:F0},{rect.y:F0} {rect.width:F0}x{rect.height:F0}]" + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"");
	}

	public static partial class EngineHost
	{
		// What the last Repaint drew.
		public static List<DrawRecord> drawn = new List<DrawRecord>();
	}

	public sealed partial class Event
	{
		internal Vector2 rawPosition;
		public EventType type;
		public Vector2 delta;
		public KeyCode keyCode;
		public char character;
		public Event() { }
		public static Event current { get; set; }
		public Vector2 mousePosition => GUI.ToLocal(rawPosition);
		public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;
		public bool isMouse => type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag;
		public void Use() { type = EventType.Used; }
		public EventType GetTypeForControl(int id) => type;
	}

	public partial class GUIContent
	{
		public string text = "", tooltip = "";
		public Texture image;
		/// <summary>
		/// Unity's GUIContent.none is one shared instance. Here each read builds a new empty
		/// GUIContent, so changing the returned object affects nothing else.
		/// </summary>
		public static GUIContent none => new GUIContent();
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		internal static GUIContent Of(string t) => new GUIContent(t);
		internal static GUIContent Of(Texture i) => new GUIContent(i);
	}

	[Serializable]
	public partial class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; } = Color.black;
		internal GUIStyleState Copy() => (GUIStyleState)MemberwiseClone();
	}

	[Serializable]
	public partial class GUIStyle
	{
		public string name { get; set; } = "";
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public RectOffset border { get; set; } = new RectOffset();
		public RectOffset padding { get; set; } = new RectOffset();
		public RectOffset overflow { get; set; } = new RectOffset();
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public TextClipping clipping { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public bool stretchWidth { get; set; } = true;
		public bool stretchHeight { get; set; }
		/// <summary>
		/// Unity takes the line height from the font, but this stub uses 1.2 times fontSize and
		/// looks up no font, so a style with fontSize 0 gets 1.2 × 13 = 15.6.
		/// </summary>
		public float lineHeight => (fontSize > 0 ? fontSize : 13) * 1.2f;
		public static GUIStyle none => new GUIStyle { name = "none" };

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; alignment = other.alignment;
			wordWrap = other.wordWrap; clipping = other.clipping; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
			stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
			normal = other.normal.Copy();
			border = Copy(other.border); padding = Copy(other.padding); overflow = Copy(other.overflow);
		}
		static RectOffset Copy(RectOffset r) => new RectOffset(r.left, r.right, r.top, r.bottom);
		public static implicit operator GUIStyle(string name) => GUI.skin.GetStyle(name);

		// Text measured as a fixed-width font of fontSize (13 by default): 0.6 of the size a character.
		public Vector2 CalcSize(GUIContent c)
		{
			string[] lines = (c?.text ?? "").Split('\n');
			float charW = (fontSize > 0 ? fontSize : 13) * 0.6f;
			return new Vector2(lines.Max(l => l.Length) * charW + padding.horizontal, lines.Length * lineHeight + padding.vertical);
		}
		public float CalcHeight(GUIContent c, float width)
		{
			float charW = (fontSize > 0 ? fontSize : 13) * 0.6f, inner = Math.Max(charW, width - padding.horizontal);
			int lines = 0;
			foreach (string l in (c?.text ?? "").Split('\n'))
				lines += wordWrap ? Math.Max(1, (int)Math.Ceiling(l.Length * charW / inner)) : 1;
			return lines * lineHeight + padding.vertical;
		}
		public void Draw(Rect position, GUIContent content, int controlID) => GUI.Record("Style", position, content);
		public override string ToString() => name;
	}

	public partial class Font : Object { }

	[Serializable]
	public sealed partial class GUISkin : ScriptableObject
	{
		public Font font;
		public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label", wordWrap = true }, button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter },
			toggle = new GUIStyle { name = "toggle" }, textField = new GUIStyle { name = "textfield" }, textArea = new GUIStyle { name = "textarea", wordWrap = true },
			window = new GUIStyle { name = "window" }, horizontalSlider = new GUIStyle { name = "horizontalslider" }, horizontalSliderThumb = new GUIStyle { name = "horizontalsliderthumb" },
			verticalSlider = new GUIStyle { name = "verticalslider" }, verticalSliderThumb = new GUIStyle { name = "verticalsliderthumb" },
			horizontalScrollbar = new GUIStyle { name = "horizontalscrollbar" },
			verticalScrollbar = new GUIStyle { name = "verticalscrollbar" };
		public GUIStyle[] customStyles = new GUIStyle[0];
		IEnumerable<GUIStyle> All => new[] { box, label, button, toggle, textField, textArea, window, horizontalSlider, horizontalSliderThumb, verticalSlider, verticalSliderThumb,
			horizontalScrollbar, verticalScrollbar }.Concat(customStyles);
		public GUIStyle FindStyle(string styleName) => All.FirstOrDefault(s => string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase));
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s == null) { Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'"); return GUIStyle.none; }
			return s;
		}
	}

	public partial class TextEditor
	{
		public GUIContent content = new GUIContent();
		public string text { get => content.text; set => content.text = value; }
		public int pos, selectPos;
		public void SelectAll() { selectPos = 0; pos = text?.Length ?? 0; }
		public void MoveTextEnd() { pos = selectPos = text?.Length ?? 0; }
		public void MoveRight() { pos = selectPos = Math.Min(pos + 1, text?.Length ?? 0); }
		public string SelectedText => text == null ? "" : text.Substring(Math.Min(pos, selectPos), Math.Abs(pos - selectPos));
	}

	public static partial class GUIUtility
	{
		static readonly Dictionary<int, object> states = new Dictionary<int, object>();
		internal static int nextId;
		public static int hotControl, keyboardControl;
		/// <summary>
		/// Unlike Unity, this stub ignores the hint and the focus type. The id is just the next
		/// value of a counter that is set back to 0 when an event is dispatched. A control
		/// therefore keeps the same id across events only while the controls before it run in the
		/// same order each time.
		/// </summary>
		public static int GetControlID(int hint, FocusType f) => ++nextId;
		public static object GetStateObject(Type t, int id)
		{
			if (!states.TryGetValue(id, out object o) || !t.IsInstanceOfType(o)) states[id] = o = Activator.CreateInstance(t);
			return o;
		}
		public static void RotateAroundPivot(float angle, Vector2 pivot) =>
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) =>
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		internal static void Reset() { states.Clear(); hotControl = keyboardControl = 0; }
	}

	public static partial class GUI
	{
		struct Clip { public Rect rect; public Vector2 offset; }
		static readonly Stack<Clip> clips = new Stack<Clip>();
		static readonly List<Event> queue = new List<Event>();
		static List<DrawRecord> drawing = new List<DrawRecord>();
		static readonly Dictionary<int, string> controlNames = new Dictionary<int, string>();
		static string nextControlName, focusRequest;
		static GUISkin defaultSkin, skinValue;
		static Rect windowRect; static int windowDepth;
		// Windows get mouse events before the rest of the GUI, as Unity's do: a first pass lets only window contents take
		// the event (a press on a window is taken by it), and the rest sees it only when no window did.
		static bool windowPass;
		static List<int> windows = new List<int>(), drawnWindows = new List<int>();
		static int onlyWindow;
		static bool Ignored => windowPass && windowDepth == 0;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static string tooltip = "";
		public delegate void WindowFunction(int id);

		public static GUISkin skin
		{
			get => skinValue ?? (skinValue = DefaultSkin);
			set => skinValue = value ?? DefaultSkin;
		}
		static GUISkin DefaultSkin => defaultSkin ?? (defaultSkin = ScriptableObject.CreateInstance<GUISkin>());

		internal static void ResetState() { queue.Clear(); clips.Clear(); controlNames.Clear(); focusRequest = nextControlName = null; GUIUtility.Reset(); EngineHost.drawn = new List<DrawRecord>(); }
		internal static void Queue(EventType t, Vector2 pos, Vector2 delta, KeyCode k = KeyCode.None, char c = '\0') =>
			queue.Add(new Event { type = t, rawPosition = pos, delta = delta, keyCode = k, character = c });

		// One frame of OnGUI: each queued input event, then Repaint.
		internal static void RunEvents()
		{
			Event[] events = queue.ToArray();
			queue.Clear();
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			foreach (Event e in events) Dispatch(e);
			drawing = new List<DrawRecord>();
			windows = new List<int>();
			Dispatch(new Event { type = EventType.Repaint, rawPosition = mouse });
			EngineHost.drawn = drawing;
			drawnWindows = windows;
		}
		static void Dispatch(Event e)
		{
			if (e.isMouse)
			{
				windowPass = true;
				GUIUtility.nextId = 0;
				for (int i = drawnWindows.Count - 1; i >= 0 && e.type != EventType.Used; i--) { onlyWindow = drawnWindows[i]; DispatchPass(e); }
				windowPass = false;
				if (e.type == EventType.Used) return;
			}
			DispatchPass(e);
		}
		static void DispatchPass(Event e)
		{
			Event.current = e;
			if (!windowPass) GUIUtility.nextId = 0;
			controlNames.Clear();
			foreach (Behaviour b in EngineHost.LiveBehaviours("OnGUI"))
			{
				matrix = Matrix4x4.identity; color = backgroundColor = contentColor = Color.white; enabled = true; skinValue = null; clips.Clear();
				EngineHost.Send(b, "OnGUI");
			}
			Event.current = null;
		}

		internal static Vector2 ToScreen(Vector2 local)
		{
			Vector2 p = local + (clips.Count > 0 ? clips.Peek().offset : Vector2.zero);
			return matrix.MultiplyPoint3x4(p);
		}
		internal static Vector2 ToLocal(Vector2 screen)
		{
			Vector2 p = matrix.inverse.MultiplyPoint3x4(screen);
			return p - (clips.Count > 0 ? clips.Peek().offset : Vector2.zero);
		}
		static Rect ScreenRect(Rect r)
		{
			Vector2 a = ToScreen(new Vector2(r.xMin, r.yMin)), b = ToScreen(new Vector2(r.xMax, r.yMax));
			return Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
		}
		static bool Hit(Rect r)
		{
			Event e = Event.current;
			if (!enabled || Ignored) return false;
			if (clips.Count > 0 && !clips.Peek().rect.Contains(e.rawPosition)) return false;
			return r.Contains(e.mousePosition);
		}
		internal static void Record(string kind, Rect r, GUIContent c, GUIStyle s = null)
		{
			if (Event.current.type != EventType.Repaint || r.width == 0 || r.height == 0) return;
			drawing.Add(new DrawRecord { kind = kind, style = s?.name, rect = ScreenRect(r), text = c == null ? "" : !string.IsNullOrEmpty(c.text) ? c.text : c.image != null ? "<" + c.image.name + ">" : s?.normal.background != null ? "<" + s.normal.background.name + ">" : "" });
		}
		static int NewId()
		{
			int id = ++GUIUtility.nextId;
			if (nextControlName != null) { controlNames[id] = nextControlName; if (focusRequest == nextControlName) { GUIUtility.keyboardControl = id; focusRequest = null; } nextControlName = null; }
			return id;
		}

		public static void Label(Rect r, Texture i) => Label(r, GUIContent.Of(i), skin.label);
		public static void Label(Rect r, GUIContent c) => Label(r, c, skin.label);
		public static void Label(Rect r, string t, GUIStyle s) => Label(r, GUIContent.Of(t), s);
		public static void Label(Rect r, GUIContent c, GUIStyle s) => Record("Label", r, c, s);
		public static void Box(Rect r, string t) => Box(r, GUIContent.Of(t), skin.box);
		public static void Box(Rect r, GUIContent c) => Box(r, c, skin.box);
		public static void Box(Rect r, string t, GUIStyle s) => Box(r, GUIContent.Of(t), s);
		public static void Box(Rect r, GUIContent c, GUIStyle s) => Record("Box", r, c, s);
		public static void DrawTexture(Rect r, Texture i) => Record("Texture", r, GUIContent.Of(i));
		public static void DrawTexture(Rect r, Texture i, ScaleMode m, bool alpha, float aspect) => DrawTexture(r, i);

		public static bool Button(Rect r, string t, GUIStyle s) => Button(r, GUIContent.Of(t), s);
		public static bool Button(Rect r, GUIContent c, GUIStyle s) => Clickable(NewId(), r, c, "Button", s);
		static bool Clickable(int id, Rect r, GUIContent c, string kind, GUIStyle s = null)
		{
			Event e = Event.current;
			if (Ignored) return false;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (Hit(r)) { GUIUtility.hotControl = id; e.Use(); }
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl == id) e.Use();
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id)
					{
						GUIUtility.hotControl = 0;
						e.Use();
						if (Hit(r)) return true;
					}
					break;
				case EventType.Repaint:
					Record(kind, r, c, s);
					break;
			}
			return false;
		}
		/// <summary>
		/// The style is ignored in this stub. The recorded text gets a "[x] " or "[ ] " prefix
		/// showing the current value. The value flips on a mouse-up inside the rect that follows a
		/// mouse-down inside it, the same way Button fires.
		/// </summary>
		public static bool Toggle(Rect r, bool v, string t, GUIStyle s) => Clickable(NewId(), r, GUIContent.Of((v ? "[x] " : "[ ] ") + t), "Toggle") ? !v : v;

		public static string TextField(Rect r, string t, GUIStyle s) => TextField(r, t, -1, s);
		public static string TextField(Rect r, string t, int maxLength, GUIStyle s) => Text(r, t, maxLength, false, "TextField");
		public static string TextArea(Rect r, string t, GUIStyle s) => Text(r, t, -1, true, "TextArea");
		/// <summary>
		/// Unlike Unity's text fields, this stub edits only at the end of the text. A typed
		/// character of space or above is appended, and a newline is appended in a text area.
		/// Backspace drops the last character. With any selection (pos ≠ selectPos), Backspace or a
		/// typed character first clears the whole text, not only the selected part. Arrow, Delete
		/// and clipboard keys change nothing, and the style is ignored.
		/// </summary>
		static string Text(Rect r, string t, int maxLength, bool multiline, string kind)
		{
			int id = NewId();
			Event e = Event.current;
			t = t ?? "";
			var editor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), id);
			if (Ignored) return t;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (Hit(r)) { GUIUtility.keyboardControl = id; GUIUtility.hotControl = id; editor.text = t; editor.MoveTextEnd(); e.Use(); }
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
					break;
				case EventType.KeyDown:
					if (GUIUtility.keyboardControl != id || !enabled) break;
					string before = t;
					if (editor.pos != editor.selectPos && (e.keyCode == KeyCode.Backspace || e.character >= ' ')) { t = ""; editor.pos = editor.selectPos = 0; }
					else if (e.keyCode == KeyCode.Backspace) { if (t.Length > 0) t = t.Substring(0, t.Length - 1); }
					if (e.character >= ' ' || (multiline && e.character == '\n')) t += e.character;
					if (maxLength >= 0 && t.Length > maxLength) t = t.Substring(0, maxLength);
					if (t != before || e.keyCode == KeyCode.Backspace || e.character >= ' ') { editor.text = t; editor.MoveTextEnd(); e.Use(); }
					break;
				case EventType.Repaint:
					Record(kind, r, GUIContent.Of(t));
					break;
			}
			return t;
		}

		public static float HorizontalSlider(Rect r, float v, float left, float right, GUIStyle slider, GUIStyle thumb) => Slider(r, v, left, right, true);
		public static float VerticalSlider(Rect r, float v, float top, float bottom, GUIStyle slider, GUIStyle thumb) => Slider(r, v, top, bottom, false);
		static float Slider(Rect r, float v, float start, float end, bool horizontal)
		{
			int id = NewId();
			Event e = Event.current;
			if (Ignored) return v;
			float At() { float f = horizontal ? (e.mousePosition.x - r.x) / r.width : (e.mousePosition.y - r.y) / r.height; return Mathf.Clamp(start + Mathf.Clamp01(f) * (end - start), Math.Min(start, end), Math.Max(start, end)); }
			switch (e.type)
			{
				case EventType.MouseDown:
					if (Hit(r)) { GUIUtility.hotControl = id; v = At(); e.Use(); }
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl == id) { v = At(); e.Use(); }
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
					break;
				case EventType.Repaint:
					Record(horizontal ? "HorizontalSlider" : "VerticalSlider", r, GUIContent.Of(v.ToString("0.##")));
					break;
			}
			return v;
		}

		public static void BeginGroup(Rect r) { Record("Group", r, GUIContent.none); PushClip(r, r.position); }
		public static void EndGroup() { if (clips.Count > 0) clips.Pop(); }
		static void PushClip(Rect local, Vector2 origin)
		{
			Vector2 parentOffset = clips.Count > 0 ? clips.Peek().offset : Vector2.zero;
			Rect screen = ScreenRect(local);
			if (clips.Count > 0) { Rect p = clips.Peek().rect; screen = Rect.MinMaxRect(Math.Max(p.xMin, screen.xMin), Math.Max(p.yMin, screen.yMin), Math.Min(p.xMax, screen.xMax), Math.Min(p.yMax, screen.yMax)); }
			clips.Push(new Clip { rect = screen, offset = parentOffset + origin });
		}

		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view) => BeginScrollView(r, scroll, view, false, false);
		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view, bool alwaysH, bool alwaysV)
		{
			scroll = new Vector2(Mathf.Clamp(scroll.x, 0, Math.Max(0, view.width - r.width)), Mathf.Clamp(scroll.y, 0, Math.Max(0, view.height - r.height)));
			Record("ScrollView", r, null);
			PushClip(r, r.position - scroll - view.position);
			return scroll;
		}
		public static void EndScrollView() => EndGroup();

		public static Rect Window(int id, Rect r, WindowFunction func, string text) => Window(id, r, func, GUIContent.Of(text), skin.window);
		public static Rect Window(int id, Rect r, WindowFunction func, GUIContent c, GUIStyle s)
		{
			if (windowPass && id != onlyWindow) return r;
			Record("Window", r, c);
			if (Event.current.type == EventType.Repaint) { windows.Remove(id); windows.Add(id); }
			windowRect = r;
			PushClip(r, r.position);
			Matrix4x4 m = matrix;
			windowDepth++;
			func(id);
			windowDepth--;
			matrix = m;
			EndGroup();
			if (windowPass && Event.current.type == EventType.MouseDown && ScreenRect(r).Contains(Event.current.rawPosition)) Event.current.Use();
			return windowRect;
		}
		public static void DragWindow(Rect r)
		{
			int id = NewId();
			Event e = Event.current;
			if (Ignored) return;
			if (e.type == EventType.MouseDown && Hit(r)) { GUIUtility.hotControl = id; e.Use(); }
			else if (e.type == EventType.MouseDrag && GUIUtility.hotControl == id) { windowRect.position += e.delta; e.Use(); }
			else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
		}
		public static void BringWindowToFront(int id) { if (windows.Remove(id)) windows.Add(id); }
		public static void BringWindowToBack(int id) { if (windows.Remove(id)) windows.Insert(0, id); }

		public static void SetNextControlName(string name) => nextControlName = name;
		public static string GetNameOfFocusedControl() => controlNames.TryGetValue(GUIUtility.keyboardControl, out string n) ? n : "";
		public static void FocusControl(string name)
		{
			int id = controlNames.FirstOrDefault(p => p.Value == name).Key;
			if (id != 0) GUIUtility.keyboardControl = id; else focusRequest = name;
		}
	}

	public enum TouchScreenKeyboardType { Default = 0, NumbersAndPunctuation = 2 }
	// No on-screen keyboard on this host: isSupported is false, and Open gives a keyboard that is never shown.
	public partial class TouchScreenKeyboard
	{
		public string text;
		public bool active, done;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false) =>
			new TouchScreenKeyboard { text = text };
	}
}
