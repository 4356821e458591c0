using UnityEngine;

/// <summary>
/// Holds a team value and a reference to the players object.
/// </summary>
public class TeamController : MonoBehaviour {

	public GameObject players;

	private Team m_team;
	public Team team {
		get {
			return m_team;
		}
		set {
			m_team = value;
		}
	}
}
