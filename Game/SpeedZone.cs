/// <summary>
/// A numbered zone ("Speed Zone 2") to fly through.
/// </summary>
[System.Serializable]
public class SpeedZone : LevelGoal
{
}
