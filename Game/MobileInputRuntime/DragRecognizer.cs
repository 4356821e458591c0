/*
 * Turns touches into a continuous drag gesture. A touch that has moved far enough from its start
 * on either axis is recorded as dragged and reported as begun. After that it is updated on every
 * move, and ended or canceled when it lifts or is canceled. The set of dragged touches is the only
 * state kept between frames. In exclusive mode, a second finger fails the drag and forgets every
 * dragged touch.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MobileInputRuntime {
	[GestureCategory(EGestureCategory.SingleTouch, "Single Touch")]
	[GestureDescription("Starts when a touch is moved more than 'Min Displacement Needed' and fires until the touch finger is lifted.")]
	[GestureOrder(700)]
	public class DragRecognizer : ContinousGestureRecognizer<Drag> {

		// FIELDS
		
		public bool isExclusive = false;
		/// <summary>
		/// Compared separately against the x and y displacement, not against the diagonal distance.
		/// </summary>
		public Length minDisplacementNeeded = new Length( LengthUnit.Inches, 0.300f,ignoreWarnings:true);
		private HashSet<TouchInfo> draggedTouches = new HashSet<TouchInfo>();
		
		// METHODS

		private void Start() {
			minDisplacementNeeded.FillFastPixels();
		}

		public override void UpdateGestureRecognizer() {

			// Only the first touch in the set is reported with the failure; Clear drops the rest
			// without their own event.
			if( isExclusive && MobileInput.touchCount > 1 && draggedTouches.Count > 0) {
				HashSet<TouchInfo>.Enumerator enumerator = draggedTouches.GetEnumerator();
				enumerator.MoveNext();
				gesture.touch = enumerator.Current;
				gesture.position = gesture.touch.position;
				FireFailed();
				draggedTouches.Clear();
				return;
			}

			count = MobileInput.touchCount;
			for( i = 0; i < count; i++) {
				
				TouchInfo _touch = MobileInput.touches[i];
				switch( _touch.phase) {
				case TouchPhase.Moved:
					if( draggedTouches.Contains(_touch)) {
						gesture.touch = _touch;
						gesture.position = _touch.position;
						FireUpdating();
					} else if( Mathf.Abs(_touch.totalDisplacement.x) > minDisplacementNeeded.pixels || Mathf.Abs( _touch.totalDisplacement.y) > minDisplacementNeeded.pixels) {
						gesture.position = _touch.startPosition;
						gesture.touch = _touch;
						draggedTouches.Add(_touch);
						FireBegan();
					}
					break;
				case TouchPhase.Canceled:
					if( draggedTouches.Contains(_touch)) {
						gesture.touch = _touch;
						gesture.position = _touch.position;
						FireCanceled();
						draggedTouches.Remove(_touch);
					}
					break;
				case TouchPhase.Ended:
					if( draggedTouches.Contains( _touch)) {
						gesture.touch = _touch;
						gesture.position = _touch.position;
						FireEnd();
						draggedTouches.Remove(_touch);
					}
					break;
				} 
			}
		}
	}

	public class Drag : ContinousGesture {
	}
}
