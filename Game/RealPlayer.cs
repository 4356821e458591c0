/*
 * HitBall launches the ball with the velocity and spin set in the inspector, raises its
 * gravityScale and plays the kick sound.
 */
using UnityEngine;

public class RealPlayer : MonoBehaviour
{
    public Ball ball;
	public Vector3 velocity;
	public Vector3 angularVelocity;
	
	void HitBall()
	{
		ball.gravityScale = 2.5f;
		ball.rigidbody.velocity = velocity;
		ball.rigidbody.angularVelocity = angularVelocity;
		SoundManager.Instance.Play("kick", 1.3f, 0.8f);
	}
}
