/// <summary>
/// A named sight of the island to find; its key is its achievement alone, without spaces.
/// </summary>
[System.Serializable]
public class Landmark : LevelGoal
{
	public override string key
	{
		get { return achievement.Replace(" ", ""); }
	}
}
