/*
 * Moves the racquet rigidbody toward target with a spring-damper force while at least one finger
 * is tracked. A touch that begins over touchSphereLayer registers per-finger handlers for the drag
 * and for its end.
 */
using UnityEngine;
using MobileInputRuntime;

public partial class TennisControl : MonoBehaviour 
{
	public Rigidbody racquet;
	public LayerMask touchSphereLayer;

	public float kp = 10.0f;
	public float kd = 1.0f;

	private Vector3 target;
	public int touchCount = 0;

	void Start()
	{
		MobileInput.OnBegin<Touching>()
			.Over(touchSphereLayer)
			.Do += TouchingPlayerControlBegin;
	}
	
	void TouchingPlayerControlBegin(Touching touching)
	{
		this.touchCount++;

		MobileInput.During<Touching>()
			.Over(touchSphereLayer)
			.WithFingerId(touching.touch.fingerId)
			.Do += TouchingPlayerControl;

		MobileInput.OnEnd<Touching>()
			.WithFingerId(touching.touch.fingerId)
			.Do += TouchEnd;
	}

	void TouchEnd(Touching touching)
	{
		this.touchCount--;
		// The count stays within 0 to 3, so extra end events cannot drive it negative.
		this.touchCount = Mathf.Clamp(this.touchCount, 0, 3);
	}

	void FixedUpdate()
	{
		if(touchCount > 0)
		{
			// The force is kp times the offset minus kd times the velocity. For example, with kp
			// 10, kd 1, an offset of 0.5 and a velocity of 2, the force is 5 - 2 = 3.
			racquet.AddForce(kp * (target - this.racquet.position) - kd * racquet.velocity);
		}	
	}
}
