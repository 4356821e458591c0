using UnityEngine;

/// <summary>
/// The ball falls with its own gravity: gravityScale times the world's.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Ball : MonoBehaviour
{
	public float gravityScale = 1;

	void Awake() {
		rigidbody.useGravity = false;
	}

	void FixedUpdate() {
		rigidbody.AddForce(Physics.gravity * gravityScale, ForceMode.Acceleration);
	}
}
