using UnityEngine;

namespace iGUI
{
/// <summary>
/// This component is used on iOS to change some internal settings.
/// </summary>
public class iGUIiOSHelper : MonoBehaviour {
	
	/// <summary>
	/// The keyboard object that's triggered on iOS devices.
	/// </summary>
	private object keyboard;

	/// <summary>
	/// This component is used on iOS to change some internal settings like orientation and keyboards.
	/// </summary>
	private void Awake()
	{
		refresh();
	}

	/// <summary>
	/// Refreshs the value of allowedOrientations setting of iGUIRoot.
	/// </summary>
	public void refresh()
	{
		// With an empty list, the current autorotation settings are left untouched; otherwise all
		// four are cleared first so only the listed orientations stay enabled.
		if(iGUIRoot.instance.allowedScreenOrientations.Count > 0)
		{
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
		}
		foreach(ScreenOrientation orientation in iGUIRoot.instance.allowedScreenOrientations)
		{
			// Landscape is treated as LandscapeLeft.
			if(orientation == ScreenOrientation.Landscape || orientation == ScreenOrientation.LandscapeLeft)
				Screen.autorotateToLandscapeLeft = true;
			else if(orientation == ScreenOrientation.LandscapeRight)
				Screen.autorotateToLandscapeRight = true;
			else if(orientation == ScreenOrientation.Portrait)
				Screen.autorotateToPortrait = true;
			else if(orientation == ScreenOrientation.PortraitUpsideDown)
				Screen.autorotateToPortraitUpsideDown = true;
		}
	}
	
	/// <summary>
	/// Opens the number keyboard that mobile devices use.
	/// </summary>
	public void openNumberKeyboard(string text)
	{
		// Any keyboard still open is closed before a new one is opened, so only one is active at a
		// time.
		if(keyboard != null && ((TouchScreenKeyboard)keyboard).active == true)
		{
			((TouchScreenKeyboard)keyboard).active = false;
		}
		
		// These platforms get the default keyboard type instead of numbers and punctuation.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.BB10Player)
		{
			keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default);
		}
		else
		{
			keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.NumbersAndPunctuation);
		}
		
	}
	
	/// <summary>
	/// Opens the keyboard that mobile devices use.
	/// </summary>
	public void openKeyboard(string text, bool autocorrection, bool multiline, bool secure)
	{
		if(isActive == true)
		{
			isActive = false;
		}
		keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default, autocorrection, multiline, secure);
	}

	/// <summary>
	/// Keyboard is active or inactive.
	/// </summary>
	public bool isActive
	{
		get
		{
			if(keyboard != null && ((TouchScreenKeyboard)keyboard).active == true)
				return true;
			return false;
		}
		set
		{
			if(keyboard != null)
			{
				((TouchScreenKeyboard)keyboard).active = value;
			}
		}
	}
	
	/// <summary>
	/// Mobile keyboard is done, no other typing required.
	/// </summary>
	public bool isDone
	{
		get
		{
			if(keyboard != null && ((TouchScreenKeyboard)keyboard).done == true)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Gets or sets the text of the keyboard.
	/// </summary>
	public string text
	{
		get
		{
			if(keyboard != null)
				return ((TouchScreenKeyboard)keyboard).text;
			// With no keyboard opened yet, this returns an empty string rather than null.
			return "";
		}
		set
		{
			// Text is only written while the keyboard is active; otherwise the assignment is
			// ignored.
			if(keyboard != null && ((TouchScreenKeyboard)keyboard).active)
			{
				((TouchScreenKeyboard)keyboard).text = value;
			}
		}
	}
}
}
