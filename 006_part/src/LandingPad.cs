using UnityEngine;

/// <summary>
/// A numbered pad ("Landing Pad 3") to touch down on, under &lt;Level&gt;Goals/&lt;group&gt;/.
/// </summary>
[System.Serializable]
public class LandingPad : MonoBehaviour
{
	public string achievement;
	public string description;

	/// <summary>
	/// Flying into the goal collects it: its key (the level name plus the achievement without
	/// spaces, as the goal lists read it) is saved, the flight's count goes up, and the collider is
	/// switched off so the goal is collected once and leaves the map.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		Prefs.SetBool(Application.loadedLevelName + achievement.Replace(" ", ""), true);
		Game.goalsCollected++;
		collider.enabled = false;
	}
}
