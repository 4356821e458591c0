/// <summary>
/// Player movement states: idle, moving by direction or to a target, or jumping.
/// </summary>
public enum PlayerState
{
	Idle,
	MovingToDirection,
	MovingToTarget,
	Jumping
}
