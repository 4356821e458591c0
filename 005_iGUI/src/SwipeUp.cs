using UnityEngine;

namespace iGUI
{			
	public class SwipeUp : GestureRecognitor {
		public SwipeUp(){}
			
		public override bool validateGesture ()
		{
			// Requires y below -400 and below -5·|x|: (80, -500) passes, (120, -500) fails.
			return GestureManager.velocityVector.y < -400.0f && GestureManager.velocityVector.y < Mathf.Abs (GestureManager.velocityVector.x) * -5;
		}
	}
}
