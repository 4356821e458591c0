/*
 * Drives the iGUIExample scene through player commands and checks the lines its elements print,
 * each giving a name, an event and a value, along with dump output and the scene's report message.
 * xUnit builds a new instance for each test, so every test starts the scene afresh, while the Runs
 * inside one test share its state. Each Run clears the log first, so an assertion sees only that
 * Run's output. Some tests change components directly between Runs, and those changes act in the
 * frames that follow. Drag builds one finger-0 touch with a single move, and its trailing
 * separator lets several drags be joined into one command string.
 */
using iGUI;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The example scene of the iGUI elements and actions the game screens do not use (Player/IGUIExample.cs).
	public class IGUIExampleTests : PlayerRun
	{
		public IGUIExampleTests() : base("iGUIExample") { }

		static string Drag(string from, string to) => $"touch down 0 {from};touch move 0 {to};touch up 0 {to};";

		[Fact]
		public void DraggingSlidersKnobAndSwitchOrPickingFromTheListChangesTheirValues()
		{
			// The first four drags move the horizontal and vertical int and float sliders, and the
			// last two move the knob and the switch; the vertical sliders are dragged upward, from
			// y 58 to 25, which raises their value. The list is opened by name and its entry is
			// picked by a tap, and the two frames let the change reach the report.
			string log = Run("frames 3;" + Drag("42 10", "100 10") + Drag("140 58", "140 25") + Drag("235 10", "290 10") + Drag("340 58", "340 25")
				+ Drag("420 10", "450 30") + Drag("42 74", "90 74") + "click list;tap 336 208;frames 2;send iGUIExample report;dump");
			Assert.Contains("intH ValueChange 20", log);
			Assert.Contains("intV ValueChange 20", log);
			Assert.Contains("floatH ValueChange 1.00", log);
			Assert.Contains("floatV ValueChange 1.00", log);
			Assert.Contains("knob ValueChange 85", log);
			Assert.Contains("toggle ValueChange True", log);
			Assert.Contains("list ValueChange green", log);
			// The report prints the power and gauge values the scene holds; with the knob at 85
			// they must read 0.85 and 85.
			Assert.Contains("power 0.85 gauge 85", log);
			// The dump writes the panel and gradient boxes indented by two spaces on the lines
			// right after the box, so this checks their order and nesting, not only that they
			// exist.
			Assert.Matches(@"Box .* box.*\n  Box .* panel.*\n  Box .* gradient", log);
		}

		[Fact]
		public void ReadOnlySlidersLeaveTheDragToOthers()
		{
			// readOnly is set by reflection on each control's runtime type. With these five
			// controls read-only, the same drags must still move the knob, so a read-only control
			// must not keep the touch for itself.
			foreach (string s in new[] { "intH", "intV", "floatH", "floatV", "toggle" })
			{
				var c = GameObject.Find(s).GetComponent<iGUIElement>();
				c.GetType().GetField("readOnly").SetValue(c, true);
			}
			Assert.Contains("knob ValueChange 85", Run("frames 3;" + Drag("42 10", "100 10") + Drag("140 58", "140 25") + Drag("235 10", "290 10")
				+ Drag("340 58", "340 25") + Drag("42 74", "90 74") + Drag("420 10", "450 30")));
		}

		[Fact]
		public void AVolumeSliderMovedBackFromMuteSetsTheNewLevel()
		{
			var slider = GameObject.Find("floatH").GetComponent<iGUIFloatHorizontalSlider>();
			// The slider's actions are replaced by a single volume action on its own object, so
			// only that action reacts to the drags.
			slider.onValueChange = new iGUIAction[] { slider.gameObject.AddComponent<iGUISoundVolumeAction>() };
			// The first drag pulls the slider left and the second pushes it partway back; the
			// sound object's volume must then match the slider value to three decimals, so the
			// later change is the one applied.
			Run("frames 3;" + Drag("282 10", "200 10") + Drag("231 10", "258 10"));
			Assert.Equal(slider.value, GameObject.Find("sound").audio.volume, 3);
		}

		[Fact]
		public void TypingFillsTheFieldsWithFocusEnterAndBlur()
		{
			// Four Backspaces clear the number field's starting 0. The expected text runs straight
			// from 4 to 4.5, so typing '.' must print no ValueChange of its own.
			string log = Run("frames 3;click text;key h;key i;key Return;frames 2;click number;key Backspace;key Backspace;key Backspace;key Backspace;key 4;key .;key 5;key Return;frames 2");
			Assert.Contains("text Focus \ntext ValueChange h\ntext ValueChange hi\ntext EnterKey hi\ntext Blur hi\nnumber Focus 0\n", log);
			Assert.Contains("number ValueChange 4\nnumber ValueChange 4.5\nnumber EnterKey 4.5\nnumber Blur 4.5\n", log);
			// With minValue at 10, the typed 25 must still be reported, even though its first
			// digit alone, 2, lies under that minimum.
			GameObject.Find("number").GetComponent<iGUINumberField>().minValue = 10;
			Assert.Contains("number ValueChange 25\n", Run("click number;key Backspace;key Backspace;key Backspace;key Backspace;key 2;key 5;key Return;frames 2"));
		}

		[Fact]
		public void ScrollSlidesAndTimedElementsMoveAndComplete()
		{
			// Page 2 holds the slide panel and the scroll view. Dragging the view from (80,40) to
			// (40,20) scrolls it by the drag's distance, (80-40, 40-20) = (40, 20), and the
			// 70-pixel leftward drag moves the panel to slide 1.
			Assert.Contains("scroll (40.0, 20.0) slides 1", Run("frames 3;send iGUIExample page 2;frames 2;" + Drag("180 15", "110 15") + Drag("80 40", "40 20") + "send iGUIExample report"));
			// After 60 frames the panel has announced its change and the box animation has reached
			// frameB.
			string log = Run("frames 60;send iGUIExample report");
			Assert.Contains("slides PanelChange 1", log);
			Assert.Contains("box image frameB", log);
			Assert.DoesNotContain("scroll (40.0, 20.0)", log); // let go, it coasts on
			// The loading display is dumped two frames after showLoading and again 300 frames
			// later, by which time it, the countdown and the slide show have run out.
			log = Run("click showLoading;frames 2;dump;frames 300;dump;send iGUIExample report");
			Assert.Contains("showLoading Click True", log);
			Assert.Matches(@"""<loadingSmooth>""\n  Label \[.*\] 1-LoadingIndicator", log);
			Assert.Contains("Box [168,223 72x12]", log); // half the bar
			Assert.Contains("loading hidden True", log);
			Assert.Contains("countdown Complete", log);
			Assert.Contains("slideShow Complete True", log);
			Assert.Matches(@"Texture \[.*\] ""<frameA>"" clock", log);
			Assert.Matches(@"clock 03:00:0[1-9] loading False", log);
		}

		[Fact]
		public void AScrolledViewOrSlidePanelIsStillHitWhereItIs()
		{
			// This Run scrolls the view and slides the panel, then lets both settle. In the next
			// Run each return drag starts where the earlier drag ended, on the elements at their
			// moved positions, so they must still be hit there and go back to slide 0 and offset
			// (0, 0).
			Run("frames 3;send iGUIExample page 2;frames 2;" + Drag("80 40", "40 20") + Drag("180 15", "110 15") + "frames 60");
			string log = Run(Drag("40 20", "80 40") + Drag("110 15", "180 15") + "frames 60;send iGUIExample report");
			Assert.Contains("slides PanelChange 0", log);
			Assert.Contains("scroll (0.0, 0.0)", log);
		}

		[Fact]
		public void TheBoxDrawsTheAnimatedFrames() => Assert.Contains("\"<frameB>\" box", Run("frames 30;dump"));

		[Fact]
		public void APausingAnimationCompletesItsCycleOnce()
		{
			var anim = GameObject.Find("box").GetComponent<iGUITextureAnimation>();
			// With the Pause loop type, 90 frames must bring exactly one cycle completion, which
			// the callback counts.
			anim.loopType = iGUITextureAnimationLoopType.Pause;
			int cycles = 0;
			anim.cycleCompleteCallback = a => cycles++;
			Run("frames 90");
			Assert.Equal(1, cycles);
		}

		[Fact]
		public void AMovedBarTakesItsFillAlong()
		{
			Run("frames 3;send iGUIExample page 2;click showLoading;frames 2");
			iGUIProgressBar bar = iGUILoadingHelper.progressBar;
			// The loading bar is made vertical with no minimum fill, and its rect is refreshed
			// before the move. One frame later its fill box must sit at the bar's new origin, and
			// the power bar's box and the box indented under it must both be at (292,100).
			bar.isVertical = true; bar.minFillSize = 0; bar.refreshRect();
			bar.setPosition(Vector2.zero);
			GameObject.Find("power").GetComponent<iGUIPowerBar>().setPosition(new Vector2(292, 100));
			string log = Run("frames 1;dump");
			Assert.Contains("Box [0,6 144x6]", log);
			Assert.Contains("Box [292,100 88x56] power\n  Box [292,100 88x56] power", log);
		}

		[Fact]
		public void EachActionChangesTheTargetWhenItsButtonIsClicked()
		{
			// R turns button names separated by spaces into clicks followed by a report: "enable
			// opacity" becomes "click enable;click opacity;send iGUIExample report".
			string R(string clicks) => Run("click " + clicks.Replace(" ", ";click ") + ";send iGUIExample report");
			// Page 3 holds the action buttons and their shared target; each assertion sees the
			// state left by every click before it.
			Run("frames 3;send iGUIExample page 3;frames 2");
			Assert.Contains("target enabled True", R("disableCompleted"));
			Assert.Contains("target enabled False", R("enableCompleted disableCompleted"));
			Assert.Contains("target enabled True", R("enable"));
			Assert.Contains("target enabled False", R("disable"));
			// enableDisable leaves the target enabled at first and disabled once 40 more frames
			// have passed.
			Assert.Contains("target enabled True", R("enableDisable"));
			Assert.Contains("target enabled False", Run("frames 40;send iGUIExample report"));
			Assert.Contains("target enabled True opacity 0.50 colour RGBA(1.000, 0.000, 0.000, 1.000) rotation 45 scale (2.0, 2.0) rect (x:10, y:200, width:100, height:30)",
				R("enable opacity colour rotate scale move"));
			// comeIn and getOut each move the target away from (10,200) right after the click, and
			// 30 frames later it is back there.
			Assert.DoesNotContain("rect (x:10, y:200,", R("comeIn"));
			Assert.Contains("rect (x:10, y:200,", Run("frames 30;send iGUIExample report"));
			Assert.DoesNotContain("rect (x:10, y:200,", Run("click getOut;frames 5;send iGUIExample report"));
			Assert.Contains("rect (x:10, y:200,", Run("frames 30;send iGUIExample report"));
			// fade lowers the opacity at once, and it is back at 1.00 after 30 frames.
			Assert.DoesNotContain("opacity 1.00", R("fade"));
			Assert.Contains("opacity 1.00", Run("frames 30;send iGUIExample report"));
			// The sound button plays the click clip, and pause sets timeScale to 0 without muting;
			// volume then mutes, and resume restores timeScale 1.
			string sound = R("sound pause");
			Assert.Contains("Audio: play click on sound", sound);
			Assert.Contains("timeScale 0 sound True mute False", sound);
			Assert.Contains("timeScale 1 sound True mute True", R("volume resume"));
			Assert.Contains("Application.Quit", Run("click quit"));
		}

		[Fact]
		public void TapAndSwipeAreRecognised()
		{
			// A drag from y 300 to 200 counts as SwipeUp, so y grows downward here. The last drag,
			// 30 across and 20 down, must add no gesture, because EndsWith requires the three
			// expected lines to be the last ones in the log.
			string log = Run("frames 3;tap 240 300;frames 2;" + Drag("400 300", "300 300") + Drag("240 300", "240 200") + Drag("100 280", "130 300"));
			Assert.EndsWith("\ngesture SingleTap\ngesture SwipeLeft\ngesture SwipeUp\n", log);
		}
	}
}
