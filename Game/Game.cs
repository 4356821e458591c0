using UnityEngine;

/// <summary>
/// Game-wide state shared by the title screen, the flight HUD and the flight scripts.
/// </summary>
public class Game
{
	public static int airplaneNumber;
	public static bool collectMode;
	public static bool crashed;
	public static bool outOfTime;
	public static bool videoClicked;
	public static float velocity;
	public static float loadTimer;
	public static int goalsCollected;
	public static GameObject camera;
	public static GameObject currentHeading;
	public static GameObject stationaryCamera;
	public static GameObject[] airplaneParts = new GameObject[6];

	/// <summary>
	/// Clears the state of one flight. collectMode and airplaneNumber are chosen on the title
	/// screen and read by the next scene, and videoClicked is cleared only by the screens, so
	/// these are kept. Time runs again, as quit leaves the pause menu with time stopped.
	/// </summary>
	public static void Reset()
	{
		Time.timeScale = 1;
		crashed = false;
		outOfTime = false;
		goalsCollected = 0;
		camera = null;
		currentHeading = null;
		stationaryCamera = null;
		airplaneParts = new GameObject[6];
	}

	/// <summary>
	/// Clears the stored goal keys of every goal in the scene, as the goal lists read them: a
	/// landmark by its achievement, the others prefixed by their level ("CityIslandGoals" gives
	/// "CityIsland"), spaces removed.
	/// </summary>
	public static void ResetAchievements()
	{
		foreach (LevelGoal goal in Object.FindObjectsOfType(typeof(LevelGoal)))
			Prefs.SetBool(goal.key, false);
		Prefs.Synchronize();
	}
}
