// Stands in for the Chartboost ad SDK's Unity plugin: prints what it is asked, shows no ads.
using UnityEngine;

public class Chartboost
{
	public static void init(string appId, string appSignature, string appId2, string appSignature2, bool shouldRequestInterstitialsInTestMode)
	{
		Debug.Log("Chartboost.init " + appId + " " + appSignature + " " + appId2 + " " + appSignature2 + " test=" + shouldRequestInterstitialsInTestMode);
	}

	public static void cacheInterstitial(string location)
	{
		Debug.Log("Chartboost.cacheInterstitial " + location);
	}

	public static void showInterstitial(string location)
	{
		Debug.Log("Chartboost.showInterstitial " + location);
	}
}
