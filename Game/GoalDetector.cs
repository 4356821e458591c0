using UnityEngine;
using System;

/// <summary>
/// The goal's trigger: raises OnGoalScored when the ball enters it.
/// </summary>
public class GoalDetector : SingletonBehaviour<GoalDetector>
{
	public event Action OnGoalScored = delegate {};

	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Ball>() != null) {
			OnGoalScored();
		}
	}
}
