/*
 * Starts a drag when exactly touchCount fingers have moved together, then reports the movement of
 * their centroid on each update until the finger count changes. While Ready, every frame with the
 * right count either begins the gesture or fires a failure. Once Updating, deltaPosition is the
 * change in centroid since the previous update.
 */
using UnityEngine;

namespace MobileInputRuntime
{
	[GestureCategory(GESTURE_CATEGORY_NAMES.MULTI_TOUCH)]
	[GestureDescription("Starts when a drag movement begins and fires until total number of touches on screen differs from 'Touch Count'.")]
	public class MultiFingerDragRecognizer : ContinousGestureRecognizer<MultiFingerDrag>
	{
		private Vector2 startPosition = new Vector2();
		public int touchCount = 2;
		public Length minDisplacementNeeded = new Length( LengthUnit.Inches, 0.3f );
		public Length maxDifferenceTolerance = new Length( LengthUnit.Inches, 0.15f );


		void Start()
		{
			minDisplacementNeeded.FillFastPixels();
			maxDifferenceTolerance.FillFastPixels();
		}


		public override void UpdateGestureRecognizer()
		{
			if( MobileInput.touchCount == touchCount )
			{
				if( state == GestureRecognizerState.Ready )
				{
					// Averages, over neighbouring touch pairs in array order, how far apart their
					// total displacements are; small values mean the fingers moved alike. Two
					// fingers that moved by (30,0) and (26,3) give 5.
					float totalDistanceBetweenTouches = 0f;
					for( int i = 0; i < touchCount - 1; i++ )
						totalDistanceBetweenTouches += ( MobileInput.touches[i].totalDisplacement - MobileInput.touches[i + 1].totalDisplacement ).magnitude;
					totalDistanceBetweenTouches /= touchCount - 1;

					// Only the first touch's displacement is checked against the minimum; the
					// other touches are held to it through the tolerance above.
					if( MobileInput.touches[0].totalDisplacement.magnitude > minDisplacementNeeded.fastPixels && totalDistanceBetweenTouches < maxDifferenceTolerance.fastPixels )
					{
						gesture.touch = MobileInput.touches[0];
						gesture.position = MobileInputUtils.GetTouchesCentroid();
						gesture.deltaPosition = MobileInput.touches[0].totalDisplacement;
						FireBegan();
					}
					else
						FireFailed();
				}
				else if( state == GestureRecognizerState.Updating )
				{
					gesture.touch = MobileInput.touches[0];
					Vector2 newCentroid = MobileInputUtils.GetTouchesCentroid();
					// The delta is taken before position is overwritten, so it is the centroid
					// change since the last frame.
					gesture.deltaPosition = newCentroid - gesture.position;
					gesture.position = newCentroid;

					FireUpdating();
				}
			}
			else
			{
				if( state == GestureRecognizerState.Updating )
					FireEnd();
			}
		}
	}


	/// <summary>
	/// Instances of MultiFingerDrag are fired by MultiFingerDragRecognizer.
	/// </summary>
	public class MultiFingerDrag : ContinousGesture
	{
		/// <summary>
		/// The distance moved since last OnDrag message
		/// </summary>
		public Vector2 deltaPosition;
	}
}
