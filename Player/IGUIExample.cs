// Example scene "iGUIExample": the 005 iGUI elements, actions and gestures that the game screens do not use.
// Three pages (send iGUIExample page 1|2|3): page 1 the input elements, page 2 the moving and showing ones
// and the loading overlay, page 3 one button for each action, acting on "target". Handlers print each
// event with the new value; "send iGUIExample report" prints the shown values and the target's state.
using iGUI;
using UnityEngine;

/// <summary>
/// Field names match the element names in the tree that IGUIExample builds; each handler takes the
/// element that raised the event.
/// </summary>
public class iGUICode_Example : MonoBehaviour
{
	[HideInInspector] public iGUIContainer page1, page2, page3;
	[HideInInspector] public iGUIBox box;
	[HideInInspector] public iGUIPanel panel;
	[HideInInspector] public iGUIGradient gradient;
	[HideInInspector] public iGUIScrollView scroll;
	[HideInInspector] public iGUILabel scrollText;
	[HideInInspector] public iGUISlidePanel slides;
	[HideInInspector] public iGUIPowerBar power;
	[HideInInspector] public iGUIGauge gauge;
	[HideInInspector] public iGUIClock clock;
	[HideInInspector] public iGUILoadingIndicator loading;
	[HideInInspector] public iGUILabel target;
	[HideInInspector] public iGUIButton enable, disable, enableDisable, enableCompleted, disableCompleted, opacity, colour, rotate, scale, move, comeIn, getOut, fade, sound, volume, pause, resume, quit;
	/// <summary>
	/// The gesture id seen last frame, so Update prints a gesture only when the id changes.
	/// </summary>
	int lastGesture;
	/// <summary>
	/// GestureManager.gestureId indexes this table, so ids must stay from 0 to 5; entry 0 is empty
	/// and never printed.
	/// </summary>
	static readonly string[] gestures = { "", "SwipeRight", "SwipeLeft", "SwipeUp", "SwipeDown", "SingleTap" };

	/// <summary>
	/// Prints the element's variable name, the event and its value on one line.
	/// </summary>
	static void Log(iGUIElement c, string ev, object value) { Debug.Log(c.variableName + " " + ev + " " + value); }

	public void intH_ValueChange(iGUIIntHorizontalSlider c) { Log(c, "ValueChange", c.value); }
	public void intV_ValueChange(iGUIIntVerticalSlider c) { Log(c, "ValueChange", c.value); }
	public void floatH_ValueChange(iGUIFloatHorizontalSlider c) { Log(c, "ValueChange", c.value.ToString("0.00")); }
	public void floatV_ValueChange(iGUIFloatVerticalSlider c) { Log(c, "ValueChange", c.value.ToString("0.00")); }
	/// <summary>
	/// The knob drives two readouts: a knob at 50 sets the gauge to 50 and the power bar to 0.5, a
	/// hundredth of the knob.
	/// </summary>
	public void knob_ValueChange(iGUIKnob c) { Log(c, "ValueChange", c.value.ToString("0")); gauge.value = c.value; power.value = c.value / 100; }
	public void toggle_ValueChange(iGUISwitch c) { Log(c, "ValueChange", c.value); }
	public void text_Focus(iGUITextfield c) { Log(c, "Focus", c.value); }
	public void text_Blur(iGUITextfield c) { Log(c, "Blur", c.value); }
	public void text_EnterKey(iGUITextfield c) { Log(c, "EnterKey", c.value); }
	public void text_ValueChange(iGUITextfield c) { Log(c, "ValueChange", c.value); }
	public void number_Focus(iGUINumberField c) { Log(c, "Focus", c.value); }
	public void number_Blur(iGUINumberField c) { Log(c, "Blur", c.value); }
	public void number_EnterKey(iGUINumberField c) { Log(c, "EnterKey", c.value); }
	public void number_ValueChange(iGUINumberField c) { Log(c, "ValueChange", c.value); }
	/// <summary>
	/// Prints the chosen option's text, not its index: with the options set below, index 2 prints
	/// blue.
	/// </summary>
	public void list_ValueChange(iGUIDropDownList c) { Log(c, "ValueChange", c.options[c.selectedIndex]); }
	public void slides_PanelChange(iGUISlidePanel c) { Log(c, "PanelChange", c.activePanel); }
	public void slideShow_Complete(iGUISlideShow c) { Log(c, "Complete", c.completed); }
	public void countdown_Complete(iGUICountdown c) { Log(c, "Complete", c.value.ToString("0.00")); }
	// The overlay covers the screen (a window takes the clicks), so it hides itself after a second, as a finished load would.
	public void showLoading_Click(iGUIButton c) { iGUILoadingHelper.showLoading(iGUILoading.Both, 0.3f); iGUILoadingHelper.progress = 0.5f; Log(c, "Click", iGUILoadingHelper.loadingHolder != null); Invoke("hideLoading", 1); }
	/// <summary>
	/// Called by name through Invoke a second after the overlay is shown; prints true once the
	/// holder is gone.
	/// </summary>
	void hideLoading() { iGUILoadingHelper.hideLoading(); Debug.Log("loading hidden " + (iGUILoadingHelper.loadingHolder == null)); }

	// The action buttons print their Click; the actions then act on the target.
	public void page3_Init(iGUIContainer c)
	{
		// Gives each button on the page a click callback that logs it; the target label is not a
		// button and is skipped.
		foreach (iGUIElement b in c.items) if (b is iGUIButton) ((iGUIButton)b).clickCallback = x => Log(x, "Click", "");
	}

	void Update()
	{
		// An id of 0 is never printed, and a gesture repeated with no 0 in between prints once,
		// since the id does not change.
		if (GestureManager.gestureId != lastGesture && GestureManager.gestureId != 0) Debug.Log("gesture " + gestures[GestureManager.gestureId]);
		lastGesture = GestureManager.gestureId;
	}

	/// <summary>
	/// Exact string match: "2" shows page 2 only, and any string other than "1", "2" or "3" hides
	/// all three.
	/// </summary>
	public void page(string n)
	{
		page1.setEnabled(n == "1");
		page2.setEnabled(n == "2");
		page3.setEnabled(n == "3");
	}

	public void report()
	{
		// The clock's TimeSpan format prints hours, minutes and seconds, so the 3 hours set below
		// reads 03:00:00.
		Debug.Log("scroll " + scroll.scrollPosition + " slides " + slides.activePanel + " power " + power.value.ToString("0.00") + " gauge " + gauge.value.ToString("0")
			+ " clock " + clock.time.ToString(@"hh\:mm\:ss") + " loading " + (iGUILoadingHelper.loadingHolder != null) + " box " + (box.style.normal.background != null ? box.style.normal.background.name : "none"));
		// The button's AudioSource can be missing, so both sound flags check it for null first.
		AudioSource a = sound.audio;
		Debug.Log("target enabled " + target.enabled + " opacity " + target.opacity.ToString("0.00") + " colour " + target.backgroundColor + " rotation " + target.rotation
			+ " scale " + target.scale + " rect " + target.rect + " timeScale " + Time.timeScale + " sound " + (a != null && a.isPlaying) + " mute " + (a != null && a.mute));
	}
}

namespace Player
{
	public static partial class SceneList
	{
		static partial void RegisterIGUIExample() { EngineHost.AddScene("iGUIExample", IGUIExample); }

		/// <summary>
		/// Looks an element up by object name with GameObject.Find, which sees only active objects,
		/// so the name must be unique and the object active.
		/// </summary>
		static T E<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
		/// <summary>
		/// Adds the action to the button's own object, points it at targets, an empty array when
		/// none are given, and makes it the button's only click action.
		/// </summary>
		static T Act<T>(string button, params iGUIElement[] targets) where T : iGUIAction
		{
			T a = E<iGUIButton>(button).gameObject.AddComponent<T>();
			a.targets = targets;
			E<iGUIButton>(button).onClick = new iGUIAction[] { a };
			return a;
		}

		static void IGUIExample()
		{
			Screens.Build<iGUICode_Example>("iGUIExample", @"
				page1(intH intV floatH floatV knob toggle text number list box panel gradient)
				-page2(scroll(scrollText) slides slideShow power gauge clock countdown loading showLoading)
				-page3(target enable disable enableDisable enableCompleted disableCompleted opacity colour rotate scale move comeIn getOut fade sound volume pause resume quit)",
				Skin("Low"));
			// Five columns of 96 x 64 pixel cells on each page.
			foreach (string p in new[] { "page1", "page2", "page3" })
			{
				// Only direct children are placed, i % 5 the column and i / 5 the row: the 13th
				// child, i = 12, lands at (196, 132), and page3's 19 children fill four rows;
				// scrollText, inside scroll, is sized separately.
				Transform t = GameObject.Find(p).transform;
				for (int i = 0; i < t.childCount; i++)
					t.GetChild(i).GetComponent<iGUIElement>().positionAndSize = new Rect(4 + i % 5 * 96, 4 + i / 5 * 64, 88, 56);
			}
			E<iGUIDropDownList>("list").options = new[] { "red", "green", "blue" };
			// At 150 x 100 the text is larger than its scroll view's 88 x 56 cell, so the view has
			// content to scroll over.
			E<iGUILabel>("scrollText").positionAndSize = new Rect(0, 0, 150, 100);
			// The two frames are shared by the slideshow, the box animation, the gauge and the
			// clock.
			Texture2D[] frames = { Resources.Load<Texture2D>("frameA"), Resources.Load<Texture2D>("frameB") };
			iGUISlideShow show = E<iGUISlideShow>("slideShow");
			foreach (Texture2D f in frames) show.addImage(f, iGUIImageScaleMode.ScaleAndFit);
			// One chained assignment sets both fades to 0.2 s.
			show.imageDuration = 0.5f; show.imageFadeInTime = show.imageFadeOutTime = 0.2f;
			var anim = E<iGUIBox>("box").gameObject.AddComponent<iGUITextureAnimation>();
			anim.images.AddRange(frames);
			// The animation writes its frames into the box's style.normal, found by this string
			// path, and the callback prints the background name after each change.
			anim.targetField = "style.normal";
			anim.framesPerSecond = 2;
			anim.loopType = iGUITextureAnimationLoopType.Stop;
			anim.textureChangeCallback = a => Debug.Log("box image " + E<iGUIBox>("box").style.normal.background.name);
			// The countdown starts from 2, and countdown_Complete prints its value when it ends.
			E<iGUICountdown>("countdown").value = 2;
			iGUIGauge gauge = E<iGUIGauge>("gauge");
			gauge.background = frames[0]; gauge.needle = frames[1];
			iGUIClock clock = E<iGUIClock>("clock");
			// One chained assignment gives the clock's face and all three hands the first frame.
			clock.background = clock.hourHand = clock.minuteHand = clock.secondHand = frames[0];
			clock.time = new System.TimeSpan(3, 0, 0);
			// A RectOffset made with new has all four sides at zero.
			E<iGUIPowerBar>("power").borderOffset = new RectOffset();

			iGUILabel target = E<iGUILabel>("target");
			target.label.text = "target";
			target.isEnableAnimRunning = true;
			Act<iGUIEnableAction>("enable", target);
			Act<iGUIDisableAction>("disable", target);
			// Made with no targets: its enable and disable lists both hold the target, the disable
			// set 0.5 s later.
			var both = Act<iGUIEnableDisableAction>("enableDisable");
			both.enableThese = both.disableThese = new iGUIElement[] { target };
			both.disableDelay = 0.5f;
			Act<iGUIEnableCompletedAction>("enableCompleted", target);
			Act<iGUIDisableCompletedAction>("disableCompleted", target);
			Act<iGUIOpacityAction>("opacity", target).opacity = 0.5f;
			Act<iGUIColorAction>("colour", target).color = Color.red;
			Act<iGUIRotateAction>("rotate", target).rotation = 45;
			Act<iGUIScaleAction>("scale", target).scale = new Vector2(2, 2);
			var move = Act<iGUIPositionAndSizeAction>("move", target);
			// The target moves to a 100 x 30 rect at (10, 200).
			move.left = 10; move.top = 200; move.width = 100; move.height = 30;
			Act<iGUIComeInToScreenAnimation>("comeIn", target).time = 0.25f;
			var getOut = Act<iGUIGetOutFromScreenAnimation>("getOut", target);
			// Leaves by the right edge in a quarter second.
			getOut.time = 0.25f; getOut.getOutFrom = ScreenEdge.Right;
			Act<iGUIOpacityAnimation>("fade", target).time = 0.25f;
			// The clip is loaded from Resources for the sound button's action.
			Act<iGUIPlaySoundAction>("sound").clip = Resources.Load<AudioClip>("click");
			// This and the next three actions get no targets.
			Act<iGUISoundVolumeAction>("volume");
			Act<iGUIPauseAction>("pause");
			Act<iGUIResumeAction>("resume");
			Act<iGUIQuitAction>("quit");
		}
	}
}
