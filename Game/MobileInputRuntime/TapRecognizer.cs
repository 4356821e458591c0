using UnityEngine;

namespace MobileInputRuntime {
	[GestureCategory(EGestureCategory.SingleTouch, "Single Touch")]
	[GestureDescription("Fires when a tap occurs.")]
	[GestureOrder(500)]
	public class TapRecognizer : DiscreteGestureRecognizer<Tap> {
		
		// FIELDS

		public bool isExclusive = false;
		public float maxDeltaTime = 0.7f;
		public Length maxMovement = new Length( LengthUnit.Inches, 0.1f, ignoreWarnings:true);

		// METHODS

		private void Start() {
			maxMovement.FillFastPixels();
		}
		
		public override void UpdateGestureRecognizer() {
			
			if( isExclusive && MobileInput.touchCount != 1)
				return;
			
			count = MobileInput.touchCount;
			for( i = 0; i < count; i++ ) {     
				CheckTouchInfo( MobileInput.touches[i]);
			}
		}

		private void CheckTouchInfo( TouchInfo touch) {

			// recognize only on touch ended    
			if( touch.phase == TouchPhase.Ended) {
				// check if the finger lifted in a time span less than the maxDeltaTime and moved no more than maxMovement pixels.
				if( touch.totalMovement.x < maxMovement.pixels && touch.totalMovement.y < maxMovement.pixels && touch.timeElapsed < maxDeltaTime) {
					// Reports the midpoint of start and lift positions for a recognized tap, but
					// the lift position for a failed one.
					gesture.position = (touch.startPosition + touch.position) * 0.5f;
					gesture.touch = touch;
					FireRecognized();
				} else {
					gesture.position = touch.position;
					gesture.touch = touch;
					FireFailed();
				}
			}   
		}
	}
		
	public class Tap : DiscreteGesture {
	}
}
