/// <summary>
/// A numbered pad ("Landing Pad 3") to touch down on.
/// </summary>
[System.Serializable]
public class LandingPad : LevelGoal
{
}
