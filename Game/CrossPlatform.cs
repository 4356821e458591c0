/// <summary>
/// Which store build this is. The title screen signs in to Google Play games for "GooglePlay"
/// and asks for product data for "Amazon".
/// </summary>
public class CrossPlatform
{
	// The Android Google Play build: the only one whose path the code sets up fully (sign-in,
	// then billing started with the Google Play licence key), and the one the Android alert
	// plugin and AndroidJNI calls belong to.
	public static string build = "GooglePlay";
}
