/*
 * Measures rotation of the line between two tracked fingers against the direction it had when two
 * touches first appeared. Fingers are followed by fingerId rather than array slot, so reordering
 * of the touch array does not swap them. The gesture begins once the signed angle passes
 * angleThreshold, then reports the total angle and the angle since the last update. It ends or is
 * canceled with the first finger. If the second finger lifts while the first stays down, tracking
 * continues, and whichever finger lands next becomes the new second.
 */
using UnityEngine;

namespace MobileInputRuntime
{
	[GestureCategory(GESTURE_CATEGORY_NAMES.MULTI_TOUCH)]
	[GestureDescription("Starts when a rotation movement with two fingers exceeds 'Angle Threshold'(in degrees) and fires until total number of touches on screen differs from two.")]
	public class RotateRecognizer : ContinousGestureRecognizer<Rotate>
	{
		private bool isTracking = false;
		/// <summary>
		/// Set when the touch count leaves two while the first finger is still held; read when two
		/// touches return.
		/// </summary>
		private bool secondTouchLifted = false;

		private Vector2 startDirection = Vector2.zero;
		private Vector2[] startPositions = new Vector2[2];
		private int[] fingerIds = new int[2];

		/// <summary>
		/// Angle at the previous update; deltaAngle is the change since then.
		/// </summary>
		private float lastAngle = 0f;


		public float angleThreshold = 10f;


		public override void UpdateGestureRecognizer()
		{
			if( MobileInput.touchCount == 2 )
			{
				if( !isTracking )
				{
					TouchInfo firstTouch = MobileInput.touches[0];
					TouchInfo secondTouch = MobileInput.touches[1];

					fingerIds[0] = firstTouch.fingerId;
					fingerIds[1] = secondTouch.fingerId;

					startPositions[0] = firstTouch.position;
					startPositions[1] = secondTouch.position;
					startDirection = ( secondTouch.position - firstTouch.position ).normalized;

					isTracking = true;
				}
				else
				{
					TouchInfo firstTouch = MobileInput.instance.GetTouchInfo( fingerIds[0] );
					if( secondTouchLifted )
					{
						// The returning second finger is whichever of the two touches is not the
						// first finger.
						if( fingerIds[0] == MobileInput.touches[0].fingerId )
							fingerIds[1] = MobileInput.touches[1].fingerId;
						else
							fingerIds[1] = MobileInput.touches[0].fingerId;
					}
					TouchInfo secondTouch = MobileInput.instance.GetTouchInfo( fingerIds[1] );

					Vector2 newDirection = ( secondTouch.position - firstTouch.position ).normalized;
					float angle = MobileInputUtils.SignedAngle( startDirection, newDirection );

					// After a new second finger arrives, the previous angle is replaced by the
					// current one, so the next delta starts from zero instead of jumping.
					if( secondTouchLifted )
					{
						lastAngle = angle;
					}

					if( state == GestureRecognizerState.Ready )
					{
						if( Mathf.Abs( angle ) > angleThreshold )
						{
							// The finger that moved more becomes the second one, so slot 0 holds
							// the finger that moved less and its start position becomes the
							// gesture position.
							if( firstTouch.totalMovement.sqrMagnitude > secondTouch.totalMovement.sqrMagnitude )
							{
								Vector2 temp = startPositions[0];
								startPositions[0] = startPositions[1];
								startPositions[1] = temp;

								int temp2 = fingerIds[0];
								fingerIds[0] = fingerIds[1];
								fingerIds[1] = temp2;

								TouchInfo temp3 = firstTouch;
								firstTouch = secondTouch;
								secondTouch = temp3;

								startDirection = -startDirection;
								newDirection = -newDirection;
								angle = MobileInputUtils.SignedAngle( startDirection, newDirection );
							}

							gesture.position = startPositions[0];
							gesture.touch = firstTouch;
							gesture.startDirection = startDirection;
							gesture.relativeRotationAngle = angle;
							gesture.deltaAngle = angle;

							FireBegan();
						}
						else
							FireFailed();
					}

					if( state == GestureRecognizerState.Updating )
					{
						gesture.position = firstTouch.position;
						gesture.touch = firstTouch;
						gesture.startDirection = startDirection;
						gesture.relativeRotationAngle = angle;
						// A previous angle of 25 and a current angle of 31 give a deltaAngle of 6.
						gesture.deltaAngle = angle - lastAngle;
						lastAngle = angle;

						FireUpdating();

						if( firstTouch.phase == TouchPhase.Ended )
						{
							FireEnd();
							Reset();
						}
						else if( firstTouch.phase == TouchPhase.Canceled )
						{
							FireCanceled();
							Reset();
						}

						secondTouchLifted = false;
					}
				}
			}
			else
			{
				if( state == GestureRecognizerState.Updating )
				{
					TouchInfo firstTouch = MobileInput.instance.GetTouchInfo( fingerIds[0] );

					if( firstTouch == null )
					{
						FireCanceled();
						Reset();
					}
					else if( firstTouch.phase == TouchPhase.Ended )
					{
						FireEnd();
						Reset();
					}
					else if( firstTouch.phase == TouchPhase.Canceled )
					{
						FireCanceled();
						Reset();
					}
					else
						secondTouchLifted = true;
				}
				else
				{
					// With fewer or more than two touches and no active gesture, each such update
					// fires a failure and clears tracking.
					FireFailed();
					Reset();
				}
			}
		}


		/// <summary>
		/// Resets the state of the recognizer.
		/// </summary>
		private void Reset()
		{
			lastAngle = 0f;
			isTracking = false;
			secondTouchLifted = false;
		}
	}


	/// <summary>
	/// Instances of Rotate are fired by RotateRecognizer.
	/// </summary>
	public class Rotate : ContinousGesture
	{
		/// <summary>
		/// The direction of the vector defined by the first finger and the second one.
		/// </summary>
		public Vector2 startDirection;

		/// <summary>
		/// The angle between the initial alignment and the current one.
		/// </summary>
		public float relativeRotationAngle;

		/// <summary>
		/// Rotation angle since the last OnRotate message
		/// </summary>
		public float deltaAngle;
	}
}
