// Stands in for the game's wrapper around the Etcetera native UI plugin (loading overlay, web
// page view): prints what it is asked.
using UnityEngine;

public class CrossEtcetera
{
	public static void LoadingShow(string[] labels)
	{
		Debug.Log("CrossEtcetera.LoadingShow " + string.Join(" / ", labels));
	}

	public static void LoadingHide()
	{
		Debug.Log("CrossEtcetera.LoadingHide");
	}

	public static void ShowWebPage(string url)
	{
		Debug.Log("CrossEtcetera.ShowWebPage " + url);
	}
}
