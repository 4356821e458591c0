/*
 * Gives a ball that touches this collider an upward velocity boost from ShootStiffnessControl, at
 * most once every half second.
 */
using UnityEngine;

public class ShootStiffnessAwareCollider : MonoBehaviour {

    float timer;

    void FixedUpdate()
    {
        timer += Time.deltaTime;
    }

	void OnCollisionEnter (Collision collision) 
    {
        if (collision.collider.name.StartsWith("Ball") && timer > 0.5f)
        {
            // collision.rigidbody is the ball's body, and VelocityChange adds the boost without
            // regard to its mass.
            collision.rigidbody.AddForce(ShootStiffnessControl.Instance.HelperUpForce, ForceMode.VelocityChange);
            timer = 0f;
        }
	}
}
