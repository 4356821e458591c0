/*
 * Recognizes a flick when a touch ends by averaging the touch's buffered per-frame velocities. A
 * result slower than the minimum fails; otherwise its direction is classified by the chosen swipe
 * type. Horizontal and Vertical need the matching axis to dominate, Four_Direction needs it to be
 * more than twice the other, and Eight_Direction always recognizes. The gesture position is where
 * the touch started, not where it lifted.
 */
using MobileInputExtensions;
using UnityEngine;

namespace MobileInputRuntime {
	[GestureOrder(700)]
	[GestureCategory(EGestureCategory.SingleTouch, "Single Touch")]
	[GestureDescription("Fires when a touch is lifted with a final velocity greater than 'Min Velocity'.")]
	public class FlickRecognizer : DiscreteGestureRecognizer<Flick> {

		// FIELDS 
		
		public bool isExclusive = false;
		private int bufferCount;
		private int j;
		public SwipeRecognizerType type = SwipeRecognizerType.Four_Direction;
		public Length minVelocity = new Length( LengthUnit.Inches, 1.000f, ignoreWarnings:true);
		public float straightnessTolerance = 1.5f;

		// METHODS

		private void Start() {
			minVelocity.FillFastPixels();
		}

		public override void UpdateGestureRecognizer() {

			// Unless exactly one touch is present, exclusive mode returns early, so neither
			// recognition nor failure fires.
			if( isExclusive && MobileInput.touchCount != 1)
				return;

			count = MobileInput.touchCount;
			for( i = 0; i < count; i++) {
				
				TouchInfo _touch = MobileInput.touches[i];

				// recognize only on touch ended    
				if( _touch.phase == TouchPhase.Ended) {
					
					gesture.touch = _touch;
					gesture.position = _touch.startPosition;

					// compute final flick velocity by averaging several frames
					Vector2 finalFlickVelocity = Vector2.zero;
					FixedSizedBuffer<Vector2> velocityBuffer = _touch.velocityBuffer;
					bufferCount = velocityBuffer.Count;
					for( j = 0; j < bufferCount; j++) {
						finalFlickVelocity += velocityBuffer.Get(j);
					}
					// An empty buffer, for example a touch that only ever went Began then Ended,
					// leaves the sum zero, so the flick fails the comparison below.
					finalFlickVelocity /= Mathf.Max(1f, bufferCount);

					// The magnitude is compared, so a speed exactly equal to the minimum still
					// counts as a flick.
					if( minVelocity.pixels > finalFlickVelocity.magnitude) {
						FireFailed();
					} else {

						gesture.flickVelocity = finalFlickVelocity;

						// the flicks direction depends on the swipe type  
						switch( type) {
						
						// check horizontal flick
						case SwipeRecognizerType.Horizontal:
							// A tie, such as equal x and y speeds, fails instead of picking an
							// axis.
							if( Mathf.Abs( finalFlickVelocity.x) > Mathf.Abs( finalFlickVelocity.y)) {
								if( finalFlickVelocity.x > 0) {
									gesture.direction = SimplifiedDirection.Right;
								} else {
									gesture.direction = SimplifiedDirection.Left;
								}
								FireRecognized();
							} else {
								FireFailed();
							}
							break;
						
						case SwipeRecognizerType.Vertical:
							if( Mathf.Abs( finalFlickVelocity.y) > Mathf.Abs( finalFlickVelocity.x)) {
								if( finalFlickVelocity.y > 0) {
									gesture.direction = SimplifiedDirection.Up;
								} else {
									gesture.direction = SimplifiedDirection.Down;
								}
								FireRecognized();
							} else {
								FireFailed();
							}
							break;
						
						case SwipeRecognizerType.Four_Direction:
							// For example, velocity (100, 250) has 250 > 200 and gives Up, while
							// (100, 150) passes neither twice-as-large test and fails.
							if( Mathf.Abs( finalFlickVelocity.y) > Mathf.Abs( finalFlickVelocity.x) * 2f) {
								if( finalFlickVelocity.y > 0) {
									gesture.direction = SimplifiedDirection.Up;
								} else {
									gesture.direction = SimplifiedDirection.Down;
								}
								FireRecognized();
							} else if( Mathf.Abs( finalFlickVelocity.x) > Mathf.Abs( finalFlickVelocity.y) * 2f) {
								if( finalFlickVelocity.x > 0) {
									gesture.direction = SimplifiedDirection.Right;
								} else {
									gesture.direction = SimplifiedDirection.Left;
								}
								FireRecognized();
							} else {
								FireFailed();
							}
							break; 
						
						case SwipeRecognizerType.Eight_Direction:
							// This branch never fails once the minimum speed is met, even for a
							// diagonal velocity.
							gesture.direction = finalFlickVelocity.GetSimplifiedDirection8();
							FireRecognized();
							break;
						}
					}
				}
				
			}
		}
		
	}

	public class Flick : DiscreteGesture {
		public Vector2 flickVelocity;
		public SimplifiedDirection direction;
	}
}
