/// <summary>
/// A singleton that lives on across level loads. A copy that a later scene brings destroys itself, so
/// the first one stays.
/// </summary>
public class LanlemexSingletonBehaviour<T> : SingletonBehaviour<T> where T : SingletonBehaviour<T>
{
	protected override void Awake() {
		if (Instance != null && Instance != this) {
			Destroy(gameObject);
			return;
		}
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}
