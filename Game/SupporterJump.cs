/*
 * Makes a supporter bob in place with two endless ping-pong tweens, one for sideways sway and one
 * for hopping. The tweens drive the y and xz properties, which write into a cached local position.
 * After a goal is scored, the next full hop swaps the idle hop for a burst of higher jumps, and
 * then the idle hop resumes.
 */
using UnityEngine;
using System.Collections;

public class SupporterJump : MonoBehaviour
{
	private Transform m_transform;

	private Vector3 localPosition;

	/// <summary>
	/// The setters write through m_transform, so they only work after Start has cached it.
	/// </summary>
	public float y
	{
		get
		{
			return localPosition.y;
		}
		
		set
		{	
			localPosition.y = value;
			m_transform.localPosition = this.localPosition;		
		}
	}
	
	public Vector2 xz
	{
		get
		{
			// The Vector2's y component carries the local z coordinate.
			return Utils.ToVec2XZ(localPosition);
		}
		
		set
		{
			localPosition.x = value.x;
			localPosition.z = value.y;
			m_transform.localPosition = this.localPosition;		
		}
	}

	IEnumerator Start()
	{
		GoalDetector.Instance.OnGoalScored += HandleOnGoalScored;

		// Waiting two frames plus a random delay of up to 0.35 s spreads out the start of each
		// supporter.
		yield return null;
		yield return null;
		yield return new WaitForSeconds(Random.Range(0.0f, 0.35f));
		m_transform = this.transform;	
		localPosition = m_transform.localPosition;

		GoTweenConfig config = new GoTweenConfig()
		.vector2Prop("xz", new Vector2(Random.Range(0.2f, 0.4f) * Mathf.Sign(Random.Range(-1.0f, 1.0f)), 0), false)
		.setEaseType(GoEaseType.Linear)
		.setIterations(-1, GoLoopType.PingPong);
		
		Go.to(this, Random.Range(0.8f, 1.2f), config);
		
		GoTweenConfig config2 = new GoTweenConfig()
		.floatProp("y", Random.Range(0.13f, 0.16f) * Mathf.Sign(Random.Range(-1.0f, 1.0f)), false)
		.setEaseType(GoEaseType.QuadOut)
		.setIterations(-1, GoLoopType.PingPong)
		.onIterationEnd(IdleJumpIterationComplete);
		
		idleYTween = Go.to(this, Random.Range(0.18f, 0.22f), config2);	
	}

	private GoTween idleYTween;
	private bool willCelebrate = false;

	void IdleJumpIterationComplete(AbstractGoTween tween)
	{
		// An even count of completed iterations means the ping-pong has returned to its start, so
		// the celebration begins from the resting height.
		if(tween.completedIterations % 2 == 0)
		{
			if(this.willCelebrate)
			{
				this.willCelebrate = false;
				this.idleYTween.pause();
				
				GoTweenConfig config3 = new GoTweenConfig()
				.floatProp("y", Random.Range(0.5f, 0.7f), false)
				.setEaseType(GoEaseType.QuadOut)
				.setIterations(Random.Range(8,11) * 2, GoLoopType.PingPong)
				.onComplete(this.CelebrationComplete);
				config3.setDelay(Random.Range(0.0f, 0.05f));
				
				Go.to(this, Random.Range(0.17f, 0.22f), config3);				
			}
		}
	}

	void HandleOnGoalScored()
	{
		this.willCelebrate = true;
	}
	
	void CelebrationComplete(AbstractGoTween tween)
	{
		this.idleYTween.play();
	}
}
