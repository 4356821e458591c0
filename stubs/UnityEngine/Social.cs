// Stands in for Unity's Social API (platform achievements and leaderboards): nobody is signed
// in, so nothing is shown; it prints what it is asked.
namespace UnityEngine
{
	public static partial class Social
	{
		public static void ShowAchievementsUI()
		{
			Debug.Log("Social.ShowAchievementsUI: not signed in");
		}
	}
}
