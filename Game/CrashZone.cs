/// <summary>
/// A numbered zone ("Crash Zone 1") to crash into.
/// </summary>
[System.Serializable]
public class CrashZone : LevelGoal
{
}
