/*
 * Drives the Gestures example scene in the player with scripted touches, taps and tilts, and
 * checks the lines its recognizers, conditions and on-screen controls log; TennisTouchTests does
 * the same for the racquet in TimeAttack. Touches go in as GUI points, y down, on a 320-point-high
 * screen, and are logged as screen points, y up, so a tap at GUI y 250 is logged at y 70. Stroke
 * and TwoFingers build touch scripts whose moves are even fractions of the way.
 */
using System.Linq;
using MobileInputRuntime;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The touch-gesture example scene's jobs, run in the player by touch, tap and tilt (GUI points, y down;
	// the scene prints screen points, y up).
	public class GestureTests : PlayerRun
	{
		public GestureTests() : base("Gestures") { Run("frames 2"); }

		// One finger from (x0, y0) to (x1, y1) in steps frames, then lifted.
		static string Stroke(int id, float x0, float y0, float x1, float y1, int steps, string hold = "") =>
			$"touch down {id} {x0} {y0};" + string.Concat(Enumerable.Range(1, steps).Select(i => $"touch move {id} {x0 + (x1 - x0) * i / steps} {y0 + (y1 - y0) * i / steps};")) +
			hold + $"touch up {id} {x1} {y1};frames 60";

		// Two fingers moving a step each in turn, then lifted.
		static string TwoFingers(float[] a, float[] b, int steps) =>
			$"touch down 0 {a[0]} {a[1]};touch down 1 {b[0]} {b[1]};" + string.Concat(Enumerable.Range(1, steps).Select(i =>
				$"touch move 0 {a[0] + (a[2] - a[0]) * i / steps} {a[1] + (a[3] - a[1]) * i / steps};touch move 1 {b[0] + (b[2] - b[0]) * i / steps} {b[1] + (b[3] - b[1]) * i / steps};")) +
			$"touch up 0 {a[2]} {a[3]};touch up 1 {b[2]} {b[3]};frames 30";

		[Fact]
		public void ATapIsATapAndTwoCloseTapsAreADoubleTap()
		{
			string one = Run("tap 240 250;frames 60");
			Assert.Contains("Tap at (240.0, 70.0) finger 0", one);
			Assert.DoesNotContain("DoubleTap", one);
			// The double tap's 250 is halfway between the taps at 240 and 260, made 10 frames
			// apart; taps 200 points apart make none.
			Assert.Contains("DoubleTap at (250.0, 70.0)", Run("tap 240 250;frames 10;tap 260 250"));
			Assert.DoesNotContain("DoubleTap", Run("frames 60;tap 100 250;frames 10;tap 300 250;frames 60"));
		}

		[Fact]
		public void AHeldTouchIsALongPressNotATap()
		{
			string s = Run("touch down 0 240 250;frames 60;touch up 0 240 250");
			Assert.Contains("LongPress began at (240.0, 70.0)\nLongPress ended", s);
			Assert.DoesNotContain("Tap", s);
		}

		[Fact]
		public void ASlowMoveIsADragButNoFlickOrSwipe()
		{
			// Eight 5-point steps over 40 points, then 10 still frames, are too slow for a flick
			// or a swipe.
			string s = Run(Stroke(0, 300, 250, 260, 250, 8, "frames 10;"));
			Assert.Contains("Drag began at (300.0, 70.0)\nDrag ended at (260.0, 70.0)", s);
			Assert.DoesNotContain("Flick", s);
			Assert.DoesNotContain("Swipe", s);
		}

		[Fact]
		public void AFastShortMoveIsAFlick()
		{
			Assert.Contains("Flick Left velocity (-600.0, 0.0)", Run(Stroke(0, 300, 250, 270, 250, 3)));
		}

		[Fact]
		public void InEightDirectionsATouchWithNoMoveFramesIsNoFlickAndSwipesItsWay()
		{
			var input = GameObject.Find("MobileInput");
			// Both recognizers are switched to eight directions; a touch lifted 200 points to the
			// right with no move frame between is no flick, yet still a swipe.
			input.GetComponent<FlickRecognizer>().type = input.GetComponent<SwipeRecognizer>().type = SwipeRecognizerType.Eight_Direction;
			string s = Run("touch down 0 100 250;touch up 0 300 250;frames 60");
			Assert.DoesNotContain("Flick", s);
			Assert.Contains("Swipe Right\n", s);
		}

		[Fact]
		public void AFastLongMoveIsASwipeInItsDirection()
		{
			Assert.Contains("Swipe Up\n", Run(Stroke(0, 240, 250, 240, 150, 5)));
		}

		[Fact]
		public void TwoFingersMovingApartPinchAndTurningRotate()
		{
			// The gap between the fingers grows from 80 to 160, a scale of 2.00; the ended line is
			// sought in the whole log, not just in this Run's text.
			Assert.Contains("Pinch began", Run(TwoFingers(new float[] { 200, 150, 160, 150 }, new float[] { 280, 150, 320, 150 }, 2)));
			Assert.Contains("Pinch ended, scale 2.00", log.ToString());
			// Finger 1 goes round finger 0 from (100, 0) off it to (71, -70), which is (71, 70)
			// with y up: about 100 points away at about 45 degrees, so the gap hardly changes and
			// no pinch shows.
			string r = Run("touch down 0 200 150;touch down 1 300 150;touch move 1 297 130;touch move 1 287 110;touch move 1 271 80;touch up 1 271 80;touch up 0 200 150;frames 30");
			Assert.Contains("Rotate began", r);
			Assert.Contains("Rotate ended, angle 45", r);
			Assert.DoesNotContain("Pinch", r);
		}

		[Fact]
		public void TwoFingersMovingTogetherAreAMultiFingerDrag()
		{
			// The centre x is 230, and the logged y values of 185 and 170 are the screen points
			// for GUI y 135 and 150.
			string s = Run(TwoFingers(new float[] { 200, 100, 200, 150 }, new float[] { 260, 100, 260, 150 }, 5));
			Assert.Contains("MultiFingerDrag began at (230.0, 185.0)", s);
			Assert.Contains("MultiFingerDrag ended at (230.0, 170.0)", s);
			Assert.DoesNotContain("Pinch", s);
			Assert.DoesNotContain("Rotate", s);
		}

		[Fact]
		public void ThreeAlternatingImpactsAreAShake()
		{
			Assert.DoesNotContain("Shake", Run("tilt 2 0 0;frames 1;tilt 0 0 -1;frames 1;tilt 2 0 0;frames 1;tilt 0 0 -1;frames 1;tilt 2 0 0;frames 1"));
			Assert.Contains("Shake", Run("tilt -2 0 0;frames 1;tilt 2 0 0;frames 1;tilt -2 0 0;frames 1;tilt 0 0 -1;frames 1"));
		}

		[Fact]
		public void DrawnShapesAreRecognizedByName()
		{
			// The V is 20 moves of 5 points right each, down to GUI y 200 and back up to 100; the
			// circle is 20 points at radius 100 round (240, 160), starting and ending at (340,
			// 160).
			string v = Run("touch down 0 100 100;" + string.Concat(Enumerable.Range(1, 20).Select(i => $"touch move 0 {100 + 5 * i} {(i <= 10 ? 100 + 10 * i : 300 - 10 * i)};")) + "touch up 0 200 100");
			Assert.Contains("Shape V, similarity 1.00", v);
			string circle = Run("touch down 0 340 160;" + string.Concat(Enumerable.Range(1, 20).Select(i =>
				$"touch move 0 {240 + 100 * System.Math.Cos(i * System.Math.PI / 10):F0} {160 + 100 * System.Math.Sin(i * System.Math.PI / 10):F0};")) + "touch up 0 340 160");
			Assert.Contains("Shape Circle, similarity 1.00", circle);
			Assert.DoesNotContain("Shape", Run(Stroke(0, 100, 250, 200, 250, 5)));
		}

		[Fact]
		public void TapsOverAColliderALayerARectAndACircleAreaPassThoseConditions()
		{
			// GUI (50, 50) is screen (50, 270), inside the rect's x 0 to 100 and y 220 to 320.
			string box = Run("tap 129 160"), ball = Run("tap 351 160"), corner = Run("tap 50 50"), middle = Run("tap 250 170"), none = Run("tap 240 250");
			Assert.Contains("Tap over collider Box", box);
			Assert.Contains("Tap over layer 9: Ball", ball);
			Assert.DoesNotContain("over", corner + middle + none);
			Assert.Contains("Tap in rect (x:0, y:220, width:100, height:100)", corner);
			Assert.Contains("Tap in circle area", middle);
			Assert.DoesNotContain("Tap in", box + ball + none);
		}

		[Fact]
		public void A2DConditionPassesForItsTargetAmongOverlappingColliders()
		{
			// Both colliders sit at the origin of new objects and overlap; the condition must pick
			// Coin as the target.
			new GameObject("Disc").AddComponent<Collider2D>();
			var coin = new GameObject("Coin").AddComponent<Collider2D>();
			MobileInput.On<Tap>().Where(new Circlecast2DCondition(coin)).Call(t => Debug.Log("Tap on 2D " + t.target.name));
			Assert.Contains("Tap on 2D Coin", Run("tap 240 250"));
		}

		[Fact]
		public void FingerIdAndNotOrAndConditionsPickTheirTaps()
		{
			// (50, 50) is in the rect and (250, 170) in the circle area, while (240, 250) is in
			// neither, so the 'not finger 1' line needs one of those areas as well as finger 0.
			string finger1 = Run("touch down 1 50 50;touch up 1 50 50");
			Assert.Contains("Tap by finger 1", finger1);
			Assert.DoesNotContain("not finger 1", finger1);
			string finger0 = Run("tap 250 170");
			Assert.DoesNotContain("Tap by finger 1", finger0);
			Assert.Contains("Tap in rect or circle, not finger 1", finger0);
			Assert.DoesNotContain("not finger 1", Run("tap 240 250"));
		}

		[Fact]
		public void TimeoutPassesTapsUntilItRunsOutAndDelayOnlyAfter()
		{
			string early = Run("tap 240 250");
			Assert.Contains("Tap within the 5 s timeout", early);
			Assert.DoesNotContain("delay", early);
			string late = Run("frames 300;tap 240 250");
			Assert.DoesNotContain("timeout", late);
			Assert.Contains("Tap after the 5 s delay", late);
		}

		[Fact]
		public void TheStickGivesItsValueCappedAtItsRadius()
		{
			// From the centre at (60, 260), 16 points gives 0.5, so full travel is 32: 60 points
			// is capped at 1.0, and 30 up gives 0.94, printed as 0.9.
			string s = Run("touch down 0 60 260;touch move 0 76 260;touch move 0 120 260;touch move 0 60 230;touch up 0 60 230;frames 1");
			foreach (string v in new[] { "(0.5, 0.0) Right", "(1.0, 0.0) Right", "(0.0, 0.9) Up", "(0.0, 0.0) released" })
				Assert.Contains("Stick " + v + "\n", s);
		}

		[Fact]
		public void TheStickValueRunsFromItsDeadZoneToOneAtFullTravel()
		{
			// With 8 points of dead zone, 16 points gives (16 - 8) / (32 - 8) = 0.33, printed as
			// 0.3.
			GameObject.Find("Stick").GetComponent<VirtualStick>().deadZoneRadius.fastPixels = 8;
			string s = Run("touch down 0 60 260;touch move 0 76 260;touch move 0 120 260");
			Assert.Contains("Stick (0.3, 0.0) Right\n", s);
			Assert.Contains("Stick (1.0, 0.0) Right\n", s);
		}

		[Fact]
		public void TheButtonIsDownPressedThenUp()
		{
			string s = Run("touch down 0 430 270;frames 3;touch up 0 430 270");
			Assert.Contains("Button Fire down", s);
			Assert.Contains("Button Fire up, pressed 3 frames", s);
			Assert.DoesNotContain("Button", Run("touch down 0 300 270;frames 3;touch up 0 300 270"));
		}

		[Fact]
		public void TheDpadGivesTheDirectionOfTheTouchFromItsCentreAndNoneOnceLetGo()
		{
			string s = Run("touch down 0 430 80;frames 1;touch move 0 370 50;touch move 0 400 120;touch up 0 400 120");
			foreach (string d in new[] { "Right (1.0, 0.0)", "UpLeft (-1.0, 1.0)", "Down (0.0, -1.0)", "None (0.0, 0.0)" })
				Assert.Contains("Dpad " + d + "\n", s);
		}

		[Fact]
		public void AHoldButtonIsLetGoOnlyByTheFingerHoldingIt()
		{
			// Finger 0 presses and lets go first; then finger 1 holds the button while finger 0
			// taps elsewhere, and that tap's release must not let the button go.
			Run("touch down 0 350 270;touch up 0 350 270");
			string s = Run("touch down 1 350 270;tap 240 250");
			Assert.Contains("Button Hold down", s);
			Assert.DoesNotContain("Button Hold up", s);
		}

		[Fact]
		public void AReloadedSceneGetsItsOwnButtonAndDpad()
		{
			Run("load Gestures;frames 2");
			// Both lookups must give objects that test true in the reloaded scene.
			Assert.True(MobileInputRuntime.VirtualButton.Get("Fire") && MobileInputRuntime.VirtualDpad.Get("Dpad"));
		}

		[Fact]
		public void EasySubscribeSendsItsMessageForTapsInItsRect()
		{
			Assert.Contains("EasySubscribe: OnEasyTap at (240.0, 250.0)", Run("tap 240 70"));
			Assert.DoesNotContain("EasySubscribe", Run("tap 240 250"));
		}
	}

	// TennisControl's touch half in the TimeAttack scene: a drag over the touch sphere pulls the racquet to the touch.
	public class TennisTouchTests : PlayerRun
	{
		public TennisTouchTests() : base("TimeAttack") { Run("frames 60"); }

		static Vector3 Racquet => GameObject.Find("Racquet").transform.position;

		[Fact]
		public void ADragOverTheTouchSpherePullsTheRacquetToItAndOneElsewhereDoesNot()
		{
			// The first drag, away from the touch sphere, must leave the racquet at exactly (0,
			// 1.2, 8); the second, in mid screen, pulls it to x 1 to 2.5 and z 5 to 6.5.
			Run("touch down 0 60 60;touch move 0 80 60;frames 30;touch up 0 80 60;frames 1");
			Assert.Equal(new Vector3(0, 1.2f, 8), Racquet);
			Run("touch down 0 240 190;touch move 0 255 190;touch move 0 270 190;frames 60");
			Assert.InRange(Racquet.x, 1, 2.5f);
			Assert.InRange(Racquet.z, 5, 6.5f);
		}
	}
}
