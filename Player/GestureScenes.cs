// The touch-gesture library's example scene "Gestures": MobileInput with every recognizer, a VirtualStick, two
// VirtualButtons and a VirtualDpad drawn by HUDOnGUI, an EasySubscribe, and GestureLog printing what each reports.
// Positions printed are screen points (y up), as the library reports them; player commands take GUI points (y down).
using System.Linq;
using MobileInputRuntime;
using UnityEngine;

namespace Player
{
	public static partial class SceneList
	{
		/// <summary>
		/// Binds the scene name "Gestures" to the builder below.
		/// </summary>
		static partial void RegisterGestures() { EngineHost.AddScene("Gestures", Gestures); }

		/// <summary>
		/// Builds in a fixed order: the colliders the Over filters aim at, then an inactive
		/// MobileInput root with the recognizers, the logger and the controls, then the
		/// EasySubscribe, and only then switches the root on.
		/// </summary>
		static void Gestures()
		{
			// The camera at z -10 faces the origin, so the box and ball, four units to either
			// side, are in view for taps.
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
			// Box on layer 8, ball on layer 9: GestureLog's layer filter 1 << 9 matches only the
			// ball, while its collider filter names the box.
			var box = new GameObject("Box") { layer = 8 };
			box.transform.position = new Vector3(-4, 0, 0);
			box.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			var ball = new GameObject("Ball") { layer = 9 };
			ball.transform.position = new Vector3(4, 0, 0);
			ball.AddComponent<SphereCollider>().radius = 1;

			// The recognizers must be there when MobileInput wakes; the controls are its children, so they go first.
			var root = new GameObject("MobileInput");
			// While the root is inactive, Awake of every component added below it, children
			// included, waits until it is switched on at the end.
			root.SetActive(false);
			root.AddComponent<MobileInput>().mouseSimulateTouch = false;
			foreach (var t in new[] { typeof(TapRecognizer), typeof(DoubleTapRecognizer), typeof(LongPressRecognizer), typeof(DragRecognizer),
				typeof(FlickRecognizer), typeof(SwipeRecognizer), typeof(PinchRecognizer), typeof(RotateRecognizer),
				typeof(MultiFingerDragRecognizer), typeof(ShakeRecognizer), typeof(ShapeRecognizer) })
				root.AddComponent(t);
			// The shapes, compiled as the editor does when they are drawn (points in its 235-unit box, y down).
			var shapes = root.GetComponent<ShapeRecognizer>();
			// V has three points, (20, 20) down to (117, 215) and back up to (215, 20) in the
			// y-down box; Circle steps i from 0 to 16 by a sixteenth of a turn around (117, 117)
			// at radius 97, so the seventeenth point repeats the first and closes the loop, and
			// the points span 20 to 214.
			shapes.shapes = new[] {
				Shape("V", shapes.resolution, new[] { 20f, 20, 117, 215, 215, 20 }),
				Shape("Circle", shapes.resolution, Enumerable.Range(0, 17).SelectMany(i => new[] { 117 + 97 * Mathf.Cos(i * Mathf.PI / 8), 117 + 97 * Mathf.Sin(i * Mathf.PI / 8) }).ToArray()) };

			// The logger is a child of the inactive root, so its Start cannot run before the root
			// is activated at the end, by which time every field below is assigned.
			var log = new GameObject("GestureLog");
			log.transform.parent = root.transform;
			var g = log.AddComponent<GestureLog>();
			g.box = box.GetComponent<Collider>();
			g.stick = Control(root, "Stick").AddComponent<VirtualStick>();
			g.stick.stickName = "Stick";
			// Hud rects count from the bottom-left: the 40-wide thumb at (40, 40) sits centred in
			// the 80-wide area at (20, 20), both centres at (60, 60).
			g.stick.background = Hud(g.stick.gameObject, "StickArea", new Rect(20, 20, 80, 80));
			g.stick.thumb = Hud(g.stick.gameObject, "StickThumb", new Rect(40, 40, 40, 40));
			g.button = Control(root, "Button").AddComponent<VirtualButton>();
			g.button.buttonName = "Fire";
			g.button.hudElement = Hud(g.button.gameObject, "FireButton", new Rect(400, 20, 60, 60));
			// A button pressed where it is, held until its finger lifts.
			g.hold = Control(root, "Hold").AddComponent<VirtualButton>();
			g.hold.buttonName = "Hold";
			g.hold.needsPressedOver = g.hold.remainActiveUntilLiftOff = true;
			g.hold.hudElement = Hud(g.hold.gameObject, "HoldButton", new Rect(320, 20, 60, 60));
			g.dpad = Control(root, "Dpad").AddComponent<VirtualDpad>();
			g.dpad.dpadName = "Dpad";
			// The four 30-pixel cells sit around an empty middle cell at (385, 225): right at x
			// 415, left at 355, up at y 255 and down at 195, up lying higher because y counts from
			// the bottom.
			g.dpad.right = Hud(g.dpad.gameObject, "DpadRight", new Rect(415, 225, 30, 30));
			g.dpad.left = Hud(g.dpad.gameObject, "DpadLeft", new Rect(355, 225, 30, 30));
			g.dpad.up = Hud(g.dpad.gameObject, "DpadUp", new Rect(385, 255, 30, 30));
			g.dpad.down = Hud(g.dpad.gameObject, "DpadDown", new Rect(385, 195, 30, 30));

			// EasySubscribe: taps in the top 120 pixels of the screen send OnEasyTap to GestureLog.
			var easy = log.AddComponent<EasySubscribe>();
			// The gesture type is given as its full name string, taken through typeof so it
			// follows a rename of Tap.
			easy.gestureTypeName = typeof(Tap).FullName;
			easy.recognizerName = "MobileInput";
			easy.isDiscrete = true;
			easy.methodName = "OnEasyTap";
			// The condition is a ScriptableObject, so it is made with CreateInstance rather than
			// new.
			var upperHalf = ScriptableObject.CreateInstance<EasyCondition>();
			// The rect covers y from 200 to 320 in the y-up screen points the library reports.
			upperHalf.condition = Condition.Over(new Rect(0, 200, 480, 120));
			easy.conditions.Add(upperHalf);
			// Switching the root on runs the deferred Awake calls with every recognizer, control
			// and subscription already attached.
			root.SetActive(true);
		}

		/// <summary>
		/// Turns a flat x, y list into one stroke, so xy needs an even length; the shape is
		/// compiled at the recognizer's own resolution.
		/// </summary>
		static Shape Shape(string name, int resolution, float[] xy)
		{
			var stroke = new StrokeTemplate();
			for (int i = 0; i < xy.Length; i += 2) stroke.points.Add(new Vector2(xy[i], xy[i + 1]));
			var shape = new Shape { name = name, strokeTemplates = new[] { stroke } };
			shape.Compile(resolution);
			return shape;
		}

		/// <summary>
		/// A bare child of the given object, left on the default layer, for the controls and HUD
		/// elements to hang from.
		/// </summary>
		static GameObject Control(GameObject root, string name)
		{
			var g = new GameObject(name);
			g.transform.parent = root.transform;
			return g;
		}

		// A HUDOnGUI with a blank texture at rect (pixels from the bottom-left corner).
		static HUDOnGUI Hud(GameObject parent, string name, Rect rect)
		{
			// Both textures are 64 x 64 blanks told apart by name, the active one with an "Active"
			// suffix.
			var g = Control(parent, name);
			var hud = g.AddComponent<HUDOnGUI>();
			hud.normalTexture = new Texture2D(64, 64) { name = name };
			hud.activeTexture = new Texture2D(64, 64) { name = name + "Active" };
			hud.PositionAndSize = rect;
			return hud;
		}
	}

	// Subscribes to every gesture and condition the example shows, and prints what each reports.
	public class GestureLog : MonoBehaviour
	{
		/// <summary>
		/// Set by the scene builder before the root is active; Start subscribes to the buttons'
		/// events and LateUpdate reads the stick and dpad, so none may be left null.
		/// </summary>
		public Collider box;
		public VirtualStick stick;
		public VirtualButton button, hold;
		public VirtualDpad dpad;
		/// <summary>
		/// x 0 to 100 and y 220 to 320 in the screen points taps report.
		/// </summary>
		public static readonly Rect corner = new Rect(0, 220, 100, 100);
		/// <summary>
		/// A circle of radius 30 around (240, 160) in the same screen points.
		/// </summary>
		public static readonly CircleArea middle = new CircleArea(new Vector2(240, 160), 30);
		/// <summary>
		/// The stick value and dpad direction logged last, so LateUpdate prints only changes.
		/// </summary>
		Vector2 lastStick;
		SimplifiedDirection lastDpad;
		/// <summary>
		/// Cleared by the Fire button's OnDown, raised once per DuringPressed and printed by OnUp.
		/// </summary>
		int pressedFrames;

		void Start()
		{
			// Each On<Tap> subscription stands alone, so one tap can print several of these lines,
			// one for each filter it passes.
			MobileInput.On<Tap>().Call(t => Debug.Log("Tap at " + t.position + " finger " + t.touch.fingerId));
			MobileInput.On<Tap>().Over(box).Call(t => Debug.Log("Tap over collider " + box.name));
			MobileInput.On<Tap>().Over(1 << 9).Call(t => Debug.Log("Tap over layer 9: " + t.target.name));
			MobileInput.On<Tap>().Over(corner).Call(t => Debug.Log("Tap in rect " + corner));
			MobileInput.On<Tap>().Over(middle).Call(t => Debug.Log("Tap in circle area"));
			MobileInput.On<Tap>().WithFingerId(1).Call(t => Debug.Log("Tap by finger 1"));
			MobileInput.On<Tap>().Timeout(5).Call(t => Debug.Log("Tap within the 5 s timeout"));
			MobileInput.On<Tap>().Delay(5).Call(t => Debug.Log("Tap after the 5 s delay"));
			// The condition reads (rect or circle) and not finger 1: a finger-1 tap in the corner
			// prints the rect line above but not this one.
			MobileInput.On<Tap>().Where((Condition.Over(corner) | Condition.Over(middle)) & !Condition.FingerId(1))
				.Call(t => Debug.Log("Tap in rect or circle, not finger 1"));
			MobileInput.On<DoubleTap>().Call(t => Debug.Log("DoubleTap at " + t.position));
			MobileInput.OnBegin<LongPress>().Call(t => Debug.Log("LongPress began at " + t.position));
			MobileInput.OnEnd<LongPress>().Call(t => Debug.Log("LongPress ended"));
			MobileInput.OnBegin<Drag>().Call(t => Debug.Log("Drag began at " + t.position));
			MobileInput.OnEnd<Drag>().Call(t => Debug.Log("Drag ended at " + t.position));
			MobileInput.On<Flick>().Call(t => Debug.Log("Flick " + t.direction + " velocity " + t.flickVelocity));
			MobileInput.On<Swipe>().Call(t => Debug.Log("Swipe " + t.direction));
			MobileInput.OnBegin<Pinch>().Call(t => Debug.Log("Pinch began"));
			MobileInput.OnEnd<Pinch>().Call(t => Debug.Log("Pinch ended, scale " + t.relativeScale.ToString("F2")));
			MobileInput.OnBegin<Rotate>().Call(t => Debug.Log("Rotate began"));
			MobileInput.OnEnd<Rotate>().Call(t => Debug.Log("Rotate ended, angle " + t.relativeRotationAngle.ToString("F0")));
			MobileInput.OnBegin<MultiFingerDrag>().Call(t => Debug.Log("MultiFingerDrag began at " + t.position));
			MobileInput.OnEnd<MultiFingerDrag>().Call(t => Debug.Log("MultiFingerDrag ended at " + t.position));
			MobileInput.On<Shake>().Call(t => Debug.Log("Shake"));
			MobileInput.On<ShapeRecognized>().Call(t => Debug.Log("Shape " + t.name + ", similarity " + t.similarity.ToString("F2")));
			// The counter is cleared on each press, so a release reports only the latest hold.
			button.OnDown += () => { pressedFrames = 0; Debug.Log("Button " + button.buttonName + " down"); };
			button.DuringPressed += () => pressedFrames++;
			button.OnUp += () => Debug.Log("Button " + button.buttonName + " up, pressed " + pressedFrames + " frames");
			hold.OnDown += () => Debug.Log("Button Hold down");
			hold.OnUp += () => Debug.Log("Button Hold up");
		}

		void LateUpdate()
		{
			// The assignment inside the message updates lastStick as it logs; a return to zero
			// prints released instead of a direction.
			if (stick.value != lastStick) Debug.Log("Stick " + (lastStick = stick.value) + (stick.value == Vector2.zero ? " released" : " " + stick.simplifiedDirection));
			// The same change check for the dpad, updating lastDpad as it logs.
			if (dpad.direction != lastDpad) Debug.Log("Dpad " + (lastDpad = dpad.direction) + " " + dpad.directionVector);
		}

		/// <summary>
		/// Reached only by name through EasySubscribe's methodName, so renaming it breaks that
		/// link.
		/// </summary>
		void OnEasyTap(Tap tap) { Debug.Log("EasySubscribe: OnEasyTap at " + tap.position); }
	}
}
