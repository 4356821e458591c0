// Stands in for the game's wrapper around the Vungle video ad SDK: prints what it is asked, plays
// no video.
using UnityEngine;

public class CrossVungle
{
	public static void StartWithAppID(string appId)
	{
		Debug.Log("CrossVungle.StartWithAppID " + appId);
	}

	public static void SetCacheSize(int megabytes)
	{
		Debug.Log("CrossVungle.SetCacheSize " + megabytes);
	}

	public static void AddVungleViewWillAppearEvent()
	{
		Debug.Log("CrossVungle.AddVungleViewWillAppearEvent");
	}

	public static void RemoveVungleViewWillAppearEvent()
	{
		Debug.Log("CrossVungle.RemoveVungleViewWillAppearEvent");
	}

	public static void PlayModalAd(bool showCloseButtonOnStart)
	{
		Debug.Log("CrossVungle.PlayModalAd " + showCloseButtonOnStart);
	}
}
