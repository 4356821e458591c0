// Stands in for the game's wrapper around the AdMob banner SDK: prints what it is asked.
using UnityEngine;

public class CrossAdmob
{
	public static void DestroyBanner()
	{
		Debug.Log("CrossAdmob.DestroyBanner");
	}
}
