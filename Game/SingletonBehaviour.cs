using UnityEngine;

/// <summary>
/// One component of type T per scene, reached as Instance (or instance, as the touch library reads it).
/// Awake registers it, so it is null before then and again once the object is gone.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
{
	private static T m_instance;

	public static T Instance {
		get {
			return m_instance != null ? m_instance : null;
		}
	}

	public static T instance {
		get {
			return Instance;
		}
	}

	protected virtual void Awake() {
		m_instance = (T)this;
	}

	protected virtual void OnDestroy() {
		if (m_instance == this) {
			m_instance = null;
		}
	}
}
