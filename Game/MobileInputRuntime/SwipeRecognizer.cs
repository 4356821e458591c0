/*
 * Recognizes a swipe when a touch ends. Three checks run in order: the straight-line displacement
 * must be long enough, the path must not be too winding, and the speed must be high enough. The
 * first check that does not hold fails the touch. Speed is the mean of the whole-touch average
 * velocity and the average of the buffered recent velocities. Direction is then classified by
 * swipe type: Four_Direction needs one axis to be more than twice the other, and Eight_Direction
 * always recognizes.
 */
using MobileInputExtensions;
using UnityEngine;

namespace MobileInputRuntime {
	[GestureDescription("")]
	[GestureOrder(700)]
	[GestureCategory(EGestureCategory.SingleTouch, "Single Touch")]
	public class SwipeRecognizer : DiscreteGestureRecognizer<Swipe> {

		// FIELDS 

		public bool isExclusive = false;
		private int bufferCount;
		private int j;
		public SwipeRecognizerType type = SwipeRecognizerType.Four_Direction;
		public Length minDistance = new Length( LengthUnit.Inches, 0.4f, ignoreWarnings:true);
		public Length minVelocity = new Length( LengthUnit.Inches, 1.0f, ignoreWarnings:true);
		public float straightnessTolerance = 1.5f;
		
		// METHODS

		private void Start() {
			minDistance.FillFastPixels();
			minVelocity.FillFastPixels();
		}

		public override void UpdateGestureRecognizer() {

			// Unless exactly one touch is present, exclusive mode returns early, and no event
			// fires.
			if( isExclusive && MobileInput.touchCount != 1)
				return;

			count = MobileInput.touchCount;
			for( i = 0; i < count; i++) {
				
				TouchInfo _touch = MobileInput.touches[i];

				// recognize only on touch ended    
				if( _touch.phase == TouchPhase.Ended) {

					gesture.touch = _touch;
					gesture.position = _touch.startPosition;
					
					Vector2 result = _touch.totalDisplacement;
					float magnitude = result.magnitude;
					if( magnitude < minDistance.pixels) {
						FireFailed();
						// continue moves to the next touch, so a failed touch fires only one
						// failure event.
						continue;
					}

					float straightness = _touch.totalMovement.magnitude;
					// For example, with tolerance 1.5 a 100 pixel displacement allows summed
					// movement up to magnitude 150; movement (120, 90) has magnitude exactly 150
					// and passes, while a longer back-and-forth path fails.
					if( straightness > magnitude * straightnessTolerance) {
						FireFailed();
						continue;
					}

					// compute final flick velocity by averaging several frames
					Vector2 finalFlickVelocity = Vector2.zero;
					FixedSizedBuffer<Vector2> velocityBuffer = _touch.velocityBuffer;
					bufferCount = velocityBuffer.Count;
					for( j = 0; j < bufferCount; j++) {
						finalFlickVelocity += velocityBuffer.Get(j);
					}
					// An empty buffer leaves the recent-frame average zero.
					finalFlickVelocity /= Mathf.Max(1f, bufferCount);

					// For example, displacement (200, 0) over 0.5 s gives (400, 0); with a recent
					// average of (600, 0), the result is (500, 0).
					Vector2 velocity = ( ( result / _touch.timeElapsed) + finalFlickVelocity) * 0.5f;
					
					if( minVelocity.pixels > velocity.magnitude) {
						FireFailed();
						continue;
					}
					
					// The combined velocity is what the direction is taken from, while the
					// recent-frame average is reported separately.
					gesture.avgVelocity = velocity;
					gesture.flickVelocity = finalFlickVelocity;

					// the swipes direction depends on the swipe type  
					switch( type) {
						
						// check horizontal flick
						case SwipeRecognizerType.Horizontal:
							if( Mathf.Abs( velocity.x) > Mathf.Abs( velocity.y)) {
								if( velocity.x > 0) {
									gesture.direction = SimplifiedDirection.Right;
								} else gesture.direction = SimplifiedDirection.Left;
								FireRecognized();
							} else FireFailed();
							break;
						
						case SwipeRecognizerType.Vertical:
							if( Mathf.Abs( velocity.y) > Mathf.Abs( velocity.x)) {
								if( velocity.y > 0) {
									gesture.direction = SimplifiedDirection.Up;
								} else gesture.direction = SimplifiedDirection.Down;
								FireRecognized();
							} else FireFailed();
							break;
						
						case SwipeRecognizerType.Four_Direction:
							if( Mathf.Abs( velocity.y) > Mathf.Abs( velocity.x) * 2f) {
								if( velocity.y > 0) {
									gesture.direction = SimplifiedDirection.Up;
								} else gesture.direction = SimplifiedDirection.Down;
								FireRecognized();
							} else if( Mathf.Abs( velocity.x) > Mathf.Abs( velocity.y) * 2f) {
								if( velocity.x > 0) {
									gesture.direction = SimplifiedDirection.Right;
								} else gesture.direction = SimplifiedDirection.Left;
								FireRecognized();
							} else FireFailed();
							break; 
						
						case SwipeRecognizerType.Eight_Direction:
							gesture.direction = velocity.GetSimplifiedDirection8();
							FireRecognized();
							break;
						}
				}   
			}
		}
		
	}
		
	public class Swipe : DiscreteGesture {
		public Vector2 flickVelocity;
		public Vector2 avgVelocity;
		public SimplifiedDirection direction;
	}
}
