// Stands in for the game's wrapper around the Flurry analytics SDK: prints what it is asked.
using UnityEngine;

public class CrossFlurry
{
	public static void StartSession(string apiKey)
	{
		Debug.Log("CrossFlurry.StartSession " + apiKey);
	}

	public static void SetSessionReportsOnCloseEnabled(bool enabled)
	{
		Debug.Log("CrossFlurry.SetSessionReportsOnCloseEnabled " + enabled);
	}

	public static void SetSessionReportsOnPauseEnabled(bool enabled)
	{
		Debug.Log("CrossFlurry.SetSessionReportsOnPauseEnabled " + enabled);
	}

	public static void LogEvent(string eventName, bool timed)
	{
		Debug.Log("CrossFlurry.LogEvent " + eventName + " timed=" + timed);
	}
}
