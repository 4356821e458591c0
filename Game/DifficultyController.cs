/// <summary>
/// A scene singleton holding one difficulty value that setDifficulty overwrites.
/// </summary>
public class DifficultyController : SingletonBehaviour<DifficultyController>
{
	public float difficulty;

	public void setDifficulty(float value) {
		difficulty = value;
	}
}
