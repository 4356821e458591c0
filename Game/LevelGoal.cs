using UnityEngine;

/// <summary>
/// What the four kinds of goal share: each stands under &lt;Level&gt;Goals/&lt;group&gt;/ with its achievement and
/// description, and is stored under a Prefs key as the goal lists read it.
/// </summary>
public class LevelGoal : MonoBehaviour
{
	public string achievement;
	public string description;

	/// <summary>
	/// The level's name ("CityIslandGoals" gives "CityIsland") plus the achievement without spaces.
	/// </summary>
	public virtual string key
	{
		get { return transform.parent.parent.name.Replace("Goals", "") + achievement.Replace(" ", ""); }
	}

	/// <summary>
	/// Flying into the goal collects it: its key is saved, the flight's count goes up, and the collider is
	/// switched off so the goal is collected once and leaves the map.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		Prefs.SetBool(key, true);
		Game.goalsCollected++;
		collider.enabled = false;
	}
}
