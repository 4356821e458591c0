using UnityEngine;
using System.Collections.Generic;

namespace MobileInputRuntime {
	[GestureDescription("Starts when a touch is stationary for some duration and fires until the finger is lifted.")]
	[GestureOrder(600)]
	[GestureCategory(EGestureCategory.SingleTouch, "Single Touch")]
	public class LongPressRecognizer : ContinousGestureRecognizer<LongPress> {
		
		// FIELDS.

		public bool isExclusive = false;
		public float pressDuration = 0.9f;
		public Length maxDisplacement = new Length( LengthUnit.Inches, 0.500f, ignoreWarnings:true);

		// INTERN VARIABLE.

		private HashSet<TouchInfo> processingTouches = new HashSet<TouchInfo>();
		/// <summary>
		/// Holds the touches whose Began has already fired; processingTouches holds every touch
		/// still a candidate.
		/// </summary>
		private List<TouchInfo> recognizedTouches = new List<TouchInfo>();

		// METHODS.

		private void Start() {
			maxDisplacement.FillFastPixels();
		}
		
		public override void UpdateGestureRecognizer() {
			
			// With isExclusive, a second finger fails the press and resets both sets. Failed
			// rather than Canceled is fired even if the press had already begun.
			if( isExclusive && MobileInput.touchCount > 1 && processingTouches.Count > 0) {
				HashSet<TouchInfo>.Enumerator enumerator = processingTouches.GetEnumerator();
				enumerator.MoveNext();
				gesture.touch = enumerator.Current;
				gesture.position = gesture.touch.position;
				FireFailed();
				processingTouches.Clear();
				recognizedTouches.Clear();
				return;
			}
			
			count = MobileInput.touchCount;
			for( i = 0; i < count; i++) {

				TouchInfo _touch = MobileInput.touches[i];
				switch( _touch.phase) {
					
					case TouchPhase.Began:
						processingTouches.Add(_touch);
						break;
					
					case TouchPhase.Moved: // fall through.
					case TouchPhase.Stationary:

						if( processingTouches.Contains(_touch)) {

							// update gesture info.
							gesture.position = _touch.position;
							gesture.touch = _touch;

							// Leaving is final: the touch is dropped from processing and is not
							// reconsidered until a new Began.
							if( !_touch.isRoughlyStationary || Mathf.Abs( _touch.totalDisplacement.x) > maxDisplacement.pixels || Mathf.Abs( _touch.totalDisplacement.y) > maxDisplacement.pixels) {
								// recognition failed.
								if( recognizedTouches.Contains(_touch)) {
									// touch has been recognized before.
									FireCanceled();
									recognizedTouches.Remove(_touch);
								} else { // touch has not been recognized before.
									FireFailed();
								}
								processingTouches.Remove(_touch);
							} else { // touch is still roughly stationary - check if we recognized it before, and if its time has arrived
								if( recognizedTouches.Contains(_touch)) { // we recognized it before, so this is an update phase.
									FireUpdating();
								} else { // we havent recognized it yet, so check if we can fire the began event already.
									// timeElapsed counts from touch start, so a touch held still
									// for 0.9 s but moved earlier still qualifies if it stayed
									// within the displacement limits.
									if( _touch.timeElapsed > pressDuration) {
										recognizedTouches.Add(_touch);
										FireBegan();
									}
								}
							}


						}
						break;
					
					case TouchPhase.Canceled:
						if( recognizedTouches.Contains(_touch)) {
							gesture.touch = _touch;
							gesture.position = _touch.position;
							FireCanceled();
							recognizedTouches.Remove(_touch);
						}
						// Cleanup runs whether or not the press was recognized, so an unrecognized
						// touch is simply forgotten.
						processingTouches.Remove(_touch);
						break;
					
					case TouchPhase.Ended:
						if( recognizedTouches.Contains(_touch)) {
							gesture.touch = _touch;
							gesture.position = _touch.position;
							FireEnd();
							recognizedTouches.Remove(_touch);
						}
						processingTouches.Remove(_touch);
						break;

				}
			}
		}
	}

	public class LongPress : ContinousGesture {
	}
}
