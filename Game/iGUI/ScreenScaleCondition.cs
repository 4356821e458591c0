/*
 * Decides whether a scale rule applies to the running game. isValid requires both checks to pass:
 * the platform must fit the chosen device, and the screen width, height or dpi must lie within the
 * inclusive range from min to max.
 */
using UnityEngine;

namespace iGUI{
[System.Serializable]
public class ScreenScaleCondition{
	public iGUIDevice device;
	public iGUIResolutionCondition resolutionCondition;
	public float min;
	public float max;
	
	public string name = "New Scale Rule";
	public float dpiScale = 1;
	
	public ScreenScaleCondition(){
			
	}
	
	public bool isValid(){
		return isDeviceValid() && isResolutionValid();
	}
	
	private bool isDeviceValid(){		
		switch(device){
		case iGUIDevice.iOS:
			return Application.platform == RuntimePlatform.IPhonePlayer;
		case iGUIDevice.AllMobile:
			// The ?: operators bind looser than ||. So this is true for iPhone or Android, and
			// otherwise for WP8 or BB10.
			return Application.platform == RuntimePlatform.IPhonePlayer ||
					Application.platform == RuntimePlatform.Android ? true :
					Application.platform == RuntimePlatform.WP8Player ? true : Application.platform == RuntimePlatform.BB10Player ;
		case iGUIDevice.AllStandalone:
			return Application.platform == RuntimePlatform.OSXPlayer ||
					Application.platform == RuntimePlatform.WindowsPlayer ||
					Application.platform == RuntimePlatform.LinuxPlayer;
		case iGUIDevice.Android:
			return Application.platform == RuntimePlatform.Android;
		case iGUIDevice.WindowsPhone8:
			return Application.platform == RuntimePlatform.WP8Player;
		case iGUIDevice.BlackBerry10:
			return Application.platform == RuntimePlatform.BB10Player;
		case iGUIDevice.Any:
			return true;
		case iGUIDevice.Editor:
			return Application.isEditor;
		case iGUIDevice.Mac:
			return Application.platform == RuntimePlatform.OSXPlayer;
		case iGUIDevice.PC:
			return Application.platform == RuntimePlatform.WindowsPlayer;
		case iGUIDevice.Web:
			return Application.isWebPlayer;
		}
		// A device value not listed above matches every platform.
		return true;
	}
	private bool isResolutionValid(){
		switch(resolutionCondition){
		case iGUIResolutionCondition.Width:
			// The bounds are inclusive: with min 320 and max 480, a width of 480 matches but 481
			// does not.
			return (Screen.width >= min && Screen.width <= max);
		case iGUIResolutionCondition.Height:
			return (Screen.height >= min && Screen.height <= max);
		case iGUIResolutionCondition.Dpi:
			return (iGUIRoot.dpi >= min && iGUIRoot.dpi <= max);
		}
		// Any other resolutionCondition skips the range check, so min and max are ignored.
		return true;
	}
}
}
