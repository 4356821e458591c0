// Stands in for the Tapjoy offer-wall SDK's Unity plugin. It prints what it is asked and answers
// as the plugin does: by SendMessage to the handler object named in SetCallbackHandler. The
// player's tap points live here; they start at 0 and only a test sets them (SetTapPoints).
using UnityEngine;

public class TapjoyPlugin
{
	static string handlerName;
	static int tapPoints;

	/// <summary>
	/// For tests only: the points the offer wall would have earned.
	/// </summary>
	public static void SetTapPoints(int points)
	{
		tapPoints = points;
	}

	public static void SetCallbackHandler(string handler)
	{
		Debug.Log("TapjoyPlugin.SetCallbackHandler " + handler);
		handlerName = handler;
	}

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		Debug.Log("TapjoyPlugin.RequestTapjoyConnect " + appId + " " + secretKey);
		CallBack("TapjoyPluginConnectSuccess", null);
	}

	public static void GetTapPoints()
	{
		Debug.Log("TapjoyPlugin.GetTapPoints");
		CallBack("TapPointsLoaded", null);
	}

	public static int QueryTapPoints()
	{
		return tapPoints;
	}

	public static void SpendTapPoints(int points)
	{
		Debug.Log("TapjoyPlugin.SpendTapPoints " + points);
		if (points > tapPoints)
		{
			CallBack("TapPointsSpendError", "Not enough points");
			return;
		}
		tapPoints -= points;
		CallBack("TapPointsSpent", tapPoints.ToString());
	}

	public static void ShowOffers()
	{
		Debug.Log("TapjoyPlugin.ShowOffers");
	}

	static void CallBack(string method, string message)
	{
		GameObject handler = handlerName == null ? null : GameObject.Find(handlerName);
		if (handler == null)
		{
			Debug.Log("TapjoyPlugin: no handler object for " + method);
			return;
		}
		handler.SendMessage(method, message);
	}
}
