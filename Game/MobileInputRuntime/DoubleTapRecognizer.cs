/*
 * Recognizes a double tap from the tap events of TapRecognizer. The first tap opens a time window,
 * and a second tap either marks success or fails the attempt. Tapped only records state;
 * UpdateGestureRecognizer fires the outcome on a later update and calls Reset, so the next tap
 * starts a new window.
 */
using UnityEngine;

namespace MobileInputRuntime
{
	[RequireComponent( typeof( TapRecognizer ) )]

	[GestureDescription("Fires when two consecutive taps are detected.")]
	[GestureCategory(GESTURE_CATEGORY_NAMES.SINGLE_TOUCH)]
	public class DoubleTapRecognizer : DiscreteGestureRecognizer<DoubleTap>
	{
		private Vector2 tapPosition;
		private TouchInfo touch;
		private bool isRecognized = false;
		/// <summary>
		/// Negative means no first tap is waiting; otherwise it is the realtime at which the
		/// pending tap expires.
		/// </summary>
		private float timeout = -1f;


		public float maxDeltaTime = 0.7f;
		public Length maxDistance = new Length( LengthUnit.Inches, 0.5f );


		void Start()
		{
			TapRecognizer.instance.OnRecognized += Tapped;
			maxDistance.FillFastPixels();
		}


		private void Tapped( Tap tap )
		{
			touch = tap.touch;

			if( timeout < 0f )
			{
				timeout = MobileInput.realtimeSinceStartup + maxDeltaTime;
				tapPosition = tap.position;
			}
			else
			{
				Vector2 diff = tap.position - tapPosition;
				// Each axis is checked on its own, so the accepted area is a square with sides
				// twice maxDistance, centred on the first tap.
				if( Mathf.Abs( diff.x ) < maxDistance.pixels && Mathf.Abs( diff.y ) < maxDistance.pixels )
				{
					tapPosition = ( tapPosition + tap.position ) * 0.5f;
					isRecognized = true;
				}
				else
				{
					FireFailed();
					Reset();
				}
			}
		}


		public override void UpdateGestureRecognizer()
		{
			// The timeout check runs before the recognized check, so a second tap is still
			// reported as a failure if the deadline has already passed.
			if( timeout > 0f && MobileInput.realtimeSinceStartup > timeout )
			{
				gesture.touch = touch;

				FireFailed();
				Reset();
			}
			else if( isRecognized )
			{
				gesture.position = tapPosition;
				gesture.touch = touch;

				FireRecognized();
				Reset();
			}
		}


		public void Reset()
		{
			timeout = -1f;
			isRecognized = false;
		}
	}


	/// <summary>
	/// Instances of DoubleTap are fired by DoubleTapRecognizer.
	/// </summary>
	public class DoubleTap : DiscreteGesture
	{
	}
}
