/*
 * Accepts a fast, mostly horizontal swipe with positive x velocity.
 */
using UnityEngine;

namespace iGUI
{			
	public class SwipeLeft : GestureRecognitor {
		public SwipeLeft(){}
			
		public override bool validateGesture ()
		{
			// (500, 90) passes: 500 > 400 and 500 > 450.
			return GestureManager.velocityVector.x > 400.0f && GestureManager.velocityVector.x > Mathf.Abs (GestureManager.velocityVector.y)*5;
		}
	}
}
