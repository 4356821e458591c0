// Stands in for the game's wrapper around the platform leaderboards: prints what it is asked.
// Nobody is signed in, so no board is shown.
using UnityEngine;

public class CrossLeaderboard
{
	public static void Show(string leaderboardId)
	{
		Debug.Log("CrossLeaderboard.Show " + leaderboardId + ": not signed in");
	}
}
