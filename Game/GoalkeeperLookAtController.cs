using UnityEngine;

/// <summary>
/// Turns the goalkeeper toward the ball on the ground plane while enabled.
/// </summary>
public class GoalkeeperLookAtController : SingletonBehaviour<GoalkeeperLookAtController>
{
	public Transform keeper;
	public Transform ball;

	void Update() {
		Vector3 direction = ball.position - keeper.position;
		direction.y = 0;
		if (direction.sqrMagnitude > 0.0001f) {
			keeper.forward = direction.normalized;
		}
	}
}
