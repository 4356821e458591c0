// The player: does the engine host's part. It builds the scenes in code (Scenes*.cs), starts at the scene
// given (Title by default), and reads commands from standard input, one a line, until quit or the end of input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Drives the engine from text: Start prepares the host and its scenes, then Run passes each
	/// input line to Command, which turns it into host input events and frames.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The first argument, if there is one, names the starting scene. The exit code is 0
		/// however Run ends.
		/// </summary>
		public static int Main(string[] args)
		{
			Start(args.Length > 0 ? args[0] : "Title");
			Run(Console.In, Console.Out);
			return 0;
		}

		public static void Start(string scene)
		{
			// The host is reset before the scene list is registered and the named scene is loaded.
			EngineHost.Reset();
			SceneList.Register();
			EngineHost.LoadNow(scene);
		}

		public static void Run(TextReader input, TextWriter output)
		{
			string line;
			// The quit flag is checked before each read, so a quit raised during a frame ends the
			// loop without reading another line.
			while (!EngineHost.quitRequested && (line = input.ReadLine()) != null)
			{
				// Empty entries are removed, so any run of spaces separates words. A blank line
				// gives no words and is skipped.
				string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				try
				{
					// quit returns at once, without setting quitRequested.
					if (w[0] == "quit") return;
					if (!Command(w, output)) output.WriteLine("unknown command: " + line.Trim());
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
				{
					// A missing argument (such as w[1] on a one-word line) or a number that won't
					// parse lands here. Any other exception leaves Run.
					output.WriteLine("bad command: " + line.Trim());
				}
			}
		}

		/// <summary>
		/// The invariant culture makes "1.5" one and a half whatever the machine's locale.
		/// </summary>
		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		/// <summary>
		/// Returns false only for an unknown first word. Known commands return true even when they
		/// only report a problem, such as a name that matches nothing.
		/// </summary>
		public static bool Command(string[] w, TextWriter output)
		{
			switch (w[0])
			{
				case "frames": EngineHost.Frames(int.Parse(w[1])); return true;
				case "click":
					// The rest of the line is rejoined, so "click Play Button" looks for "Play
					// Button".
					string name = string.Join(" ", w.Skip(1));
					Vector2? p = Find(name);
					if (p == null) { output.WriteLine("nothing visible named " + name); return true; }
					// Press and release each get a frame of their own, so the GUI sees the button
					// down and up in separate frames.
					Input.HostMouse(p.Value, true); EngineHost.Frame();
					Input.HostMouse(p.Value, false); EngineHost.Frame();
					return true;
				case "tap":
					var at = new Vector2(F(w[1]), F(w[2]));
					Input.HostTouch(TouchPhase.Began, 0, at); EngineHost.Frame();
					Input.HostTouch(TouchPhase.Ended, 0, at); EngineHost.Frame();
					return true;
				case "touch":
					// Any phase word other than down or move, up included, ends the touch.
					var phase = w[1] == "down" ? TouchPhase.Began : w[1] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
					Input.HostTouch(phase, int.Parse(w[2]), new Vector2(F(w[3]), F(w[4])));
					EngineHost.Frame();
					return true;
				case "key":
					KeyCode k = Input.KeyCodeOf(w[1]);
					// A one-character key name is its own character. Space and Return map to their
					// characters, and every other named key carries a null character.
					char c = w[1].Length == 1 ? w[1][0] : k == KeyCode.Space ? ' ' : k == KeyCode.Return ? '\n' : '\0';
					Input.HostKey(k, c); EngineHost.Frame();
					return true;
				// Unlike click, tap, touch and key, axis and tilt run no frame.
				case "axis": Input.HostAxis(w[1], F(w[2])); return true;
				case "tilt": Input.HostAcceleration(new Vector3(F(w[1]), F(w[2]), F(w[3]))); return true;
				case "send":
					// "send Kicker HitBall 3" sends HitBall to Kicker's components with 3
					// converted by Arg. With no text after the message, null is passed, and a
					// missing receiver is not an error.
					GameObject g = GameObject.Find(w[1]);
					if (g == null) output.WriteLine("no object " + w[1]);
					else g.SendMessage(w[2], w.Length > 3 ? Arg(g, w[2], string.Join(" ", w.Skip(3))) : null, SendMessageOptions.DontRequireReceiver);
					return true;
				case "load": EngineHost.LoadNow(w[1]); return true;
				case "dump": Dump(output); return true;
			}
			return false;
		}

		// TEXT as the receiving method's one parameter type (int, float, bool), as an animation event hands a typed value;
		// text that isn't one goes as it is.
		static object Arg(GameObject g, string message, string text)
		{
			// The type comes from the first component whose method for the message takes exactly
			// one parameter. For HitBall(float), "0.5" becomes 0.5f. A string or non-primitive
			// parameter gets the text as it is.
			Type t = g.GetComponents<MonoBehaviour>().Select(c => EngineHost.FindMethod(c.GetType(), message))
				.FirstOrDefault(m => m != null && m.GetParameters().Length == 1)?.GetParameters()[0].ParameterType;
			// A failed conversion, such as "abc" for an int, falls back to the raw text.
			try { return t != null && t.IsPrimitive ? Convert.ChangeType(text, t, CultureInfo.InvariantCulture) : text; }
			catch (Exception e) when (e is FormatException || e is OverflowException) { return text; }
		}

		// The visible iGUI elements, in drawing order, with their screen rects.
		static iGUIElement[] Visible() => UnityEngine.Object.FindObjectsOfType<iGUIElement>()
			.Where(e => { for (iGUIElement c = e; c != null; c = c.container) if (!c.enabled || !c.gameObject.activeInHierarchy) return false; return true; })
			.ToArray();

		/// <summary>
		/// The tree's variable name wins. An element without one is known by its object name.
		/// </summary>
		static string NameOf(iGUIElement e) => string.IsNullOrEmpty(e.variableName) ? e.name : e.variableName;

		// The point a click on NAME goes to: the centre of the visible element, or of the object (no GUI element) on screen.
		static Vector2? Find(string name)
		{
			// The last match is taken, the element drawn on top. Either the variable name or the
			// object name may match.
			iGUIElement e = Visible().LastOrDefault(x => NameOf(x) == name || x.name == name);
			if (e != null) return e.getAbsoluteRect().center;
			GameObject g = GameObject.Find(name);
			// An object that has a GUI element but isn't visible gives no point, and without a
			// main camera no screen point can be worked out.
			if (g == null || Camera.main == null || g.GetComponent<iGUIElement>() != null) return null;
			Vector3 s = Camera.main.WorldToScreenPoint(g.transform.position);
			// WorldToScreenPoint counts y from the bottom and GUI rects from the top, so on a
			// 320-high screen s.y 80 becomes 240.
			return new Vector2(s.x, UnityEngine.Screen.height - s.y);
		}

		/// <summary>
		/// Names each record in EngineHost.drawn by a visible element whose absolute rect matches
		/// it within a unit, then lists every object without iGUIElement or iGUIRoot with its
		/// position.
		/// </summary>
		public static void Dump(TextWriter output)
		{
			iGUIElement[] visible = Visible();
			output.WriteLine("GUI:");
			foreach (DrawRecord d in EngineHost.drawn)
			{
				iGUIElement[] at = visible.Where(x => Same(x.getAbsoluteRect(), d.rect)).ToArray();
				// Among elements sharing the rect, the one whose label text equals the drawn text
				// wins, otherwise the last. The style is shown only when it differs from the kind,
				// ignoring case.
				iGUIElement e = at.LastOrDefault(x => x.label?.text == d.text) ?? at.LastOrDefault();
				output.WriteLine("  " + d + (e != null ? " " + NameOf(e) : "") + (string.IsNullOrEmpty(d.style) || string.Equals(d.style, d.kind, StringComparison.OrdinalIgnoreCase) ? "" : " (" + d.style + ")"));
			}
			output.WriteLine("objects:");
			foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
				if (g.GetComponent<iGUIElement>() == null && g.GetComponent<iGUIRoot>() == null)
					output.WriteLine("  " + g.name + " " + g.transform.position);
		}
		/// <summary>
		/// Each of x, y, width and height must differ by under one: 10.4 and 10.9 match, 10 and 11
		/// don't.
		/// </summary>
		static bool Same(Rect a, Rect b) => Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.width - b.width) < 1 && Math.Abs(a.height - b.height) < 1;
	}
}
