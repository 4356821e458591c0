using UnityEngine;

namespace iGUI
{			
	public class SwipeUp : GestureRecognitor {
		public SwipeUp(){}
			
		public override bool validateGesture ()
		{
			// Velocity is opposite to the finger in GUI coordinates (as for SwipeRight), so a finger moving up gives y above 400 and 5·|x|.
			return GestureManager.velocityVector.y > 400.0f && GestureManager.velocityVector.y > Mathf.Abs (GestureManager.velocityVector.x) * 5;
		}
	}
}
