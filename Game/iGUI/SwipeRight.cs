/*
 * Mirrors the left swipe test, accepting fast, mostly horizontal negative x velocity.
 */
using UnityEngine;

namespace iGUI
{			
	public class SwipeRight : GestureRecognitor {
		public SwipeRight(){}
			
		public override bool validateGesture ()
		{
			// (-500, 90) passes: -500 < -400 and -500 < -450.
			return GestureManager.velocityVector.x < -400.0f && GestureManager.velocityVector.x < Mathf.Abs (GestureManager.velocityVector.y) * -5;
			
		}
	}
}
