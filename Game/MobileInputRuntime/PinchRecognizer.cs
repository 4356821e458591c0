/*
 * Tracks how the summed distance between touches changes while exactly touchCount fingers are
 * down. The first frame with that count stores the starting distance. Later frames begin the
 * gesture once the distance has changed by more than distanceThreshold, then report scale relative
 * to that start. Leaving the count ends an active gesture and clears the start, so the next
 * placement measures again.
 */
using UnityEngine;

namespace MobileInputRuntime
{
	[GestureCategory(GESTURE_CATEGORY_NAMES.MULTI_TOUCH)]
	[GestureDescription("Starts when fingers start to getting closer or farther than their initial state and fires until the number of total touches on screen changes.")]
	public class PinchRecognizer : ContinousGestureRecognizer<Pinch>
	{
		private Vector2 startPosition = new Vector2();
		/// <summary>
		/// Negative means no starting distance has been measured for the current set of touches.
		/// </summary>
		private float startDistance = -1f;

		public int touchCount = 2;
		public Length distanceThreshold = new Length( LengthUnit.Inches, 0.4f );


		void Start()
		{
			distanceThreshold.FillFastPixels();
		}


		public override void UpdateGestureRecognizer()
		{
			if( MobileInput.touchCount == touchCount )
			{
				if( startDistance < 0f )
				{
					startDistance = GetTotalDistanceBetweenTouches( out startPosition );
				}
				else
				{
					Vector2 totalCentroid;
					float totalDistance = GetTotalDistanceBetweenTouches( out totalCentroid );

					if( state == GestureRecognizerState.Ready )
					{
						if( Mathf.Abs( totalDistance - startDistance ) > distanceThreshold.fastPixels )
						{
							startPosition = totalCentroid;
							// Scale is relative to the first measurement, not to the moment the
							// gesture began: a start of 200 px and a current 260 px give
							// relativeScale 1.3 and deltaRelativeScale 0.3.
							gesture.relativeScale = totalDistance / startDistance;
							gesture.deltaRelativeScale = gesture.relativeScale - 1f;

							gesture.position = startPosition;
							gesture.touch = MobileInput.touches[0];

							FireBegan();
						}
						else
							FireFailed();
					}

					if( state == GestureRecognizerState.Updating )
					{
						float newRelativeScale = totalDistance / startDistance;
						gesture.deltaRelativeScale = newRelativeScale - gesture.relativeScale;
						gesture.relativeScale = newRelativeScale;
						gesture.position = totalCentroid;
						gesture.touch = MobileInput.touches[0];

						FireUpdating();
					}
				}
			}
			else
			{
				if( state == GestureRecognizerState.Updating )
					FireEnd();

				startDistance = -1f;
			}
		}


		/// <summary>
		/// Sums the distances between touches adjacent in array order and averages all touch
		/// positions; with two touches this is their separation and their midpoint.
		/// </summary>
		private float GetTotalDistanceBetweenTouches( out Vector2 avgPosition )
		{
			float distance = 0f;
			avgPosition = Vector2.zero;

			count = MobileInput.touchCount - 1;
			for( int i = 0; i < count; i++ )
			{
				distance += ( MobileInput.touches[i].position - MobileInput.touches[i + 1].position ).magnitude;
				avgPosition += MobileInput.touches[i].position;
			}
			avgPosition += MobileInput.touches[MobileInput.touchCount - 1].position;
			avgPosition /= MobileInput.touchCount;

			return distance;
		}
	}


	/// <summary>
	/// Instances of Pinch are fired by PinchRecognizer
	/// </summary>
	public class Pinch : ContinousGesture
	{
		/// <summary>
		/// The relative current's scale to the first one.
		/// </summary>
		public float relativeScale;

		/// <summary>
		/// The change between last relative scale and the new one. 
		/// </summary>
		public float deltaRelativeScale;
	}
}
