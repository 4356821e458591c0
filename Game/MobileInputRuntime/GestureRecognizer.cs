using System;
using UnityEngine;

namespace MobileInputRuntime
{
	/// <summary>
	/// What a recognizer reports; each recognizer reuses one object. raycastResult is a field so a
	/// condition can raycast straight into it.
	/// </summary>
	public abstract class Gesture
	{
		public Vector2 position;
		public TouchInfo touch;
		public GameObject target;
		public Camera raycastCamera;
		public RaycastHit raycastResult;
	}

	public abstract class DiscreteGesture : Gesture
	{
	}

	public abstract class ContinousGesture : Gesture
	{
	}

	/// <summary>
	/// MobileInput updates every recognizer once a frame, in GestureOrder.
	/// </summary>
	public abstract class GestureRecognizer : MonoBehaviour
	{
		protected int i, count;

		protected virtual void Awake()
		{
		}

		public void _InternalUpdate()
		{
			UpdateGestureRecognizer();
		}

		public abstract void UpdateGestureRecognizer();

		/// <summary>
		/// The recognizer of gesture type T on the object with that name, or null.
		/// </summary>
		public static GestureRecognizer GetRecognizerForGestureWithName<T>( string recognizerName ) where T : Gesture
		{
			foreach( GestureRecognizer recognizer in FindObjectsOfType( typeof( GestureRecognizer ) ) )
				if( recognizer.name == recognizerName )
					for( Type t = recognizer.GetType(); t != null; t = t.BaseType )
						if( t.IsGenericType && t.GetGenericArguments()[0] == typeof( T ) )
							return recognizer;
			return null;
		}
	}

	public abstract class DiscreteGestureRecognizer<T> : GestureRecognizer where T : DiscreteGesture
	{
		public static DiscreteGestureRecognizer<T> instance;
		public event Action<T> OnRecognized = delegate { };

		protected T gesture = Activator.CreateInstance<T>();

		protected override void Awake()
		{
			base.Awake();
			instance = this;
		}

		protected void FireRecognized()
		{
			OnRecognized( gesture );
		}

		protected void FireFailed()
		{
		}
	}

	/// <summary>
	/// Began and Updating leave the state Updating at once, so the same frame can update; End,
	/// Canceled and Failed leave it Ready.
	/// </summary>
	public abstract class ContinousGestureRecognizer<T> : GestureRecognizer where T : ContinousGesture
	{
		public static ContinousGestureRecognizer<T> instance;
		public event Action<T> OnBegan = delegate { };
		public event Action<T> OnUpdating = delegate { };
		public event Action<T> OnEnd = delegate { };
		public event Action<T> OnCanceled = delegate { };

		public GestureRecognizerState state = GestureRecognizerState.Ready;
		protected T gesture = Activator.CreateInstance<T>();

		protected override void Awake()
		{
			base.Awake();
			instance = this;
		}

		protected void FireBegan()
		{
			state = GestureRecognizerState.Updating;
			OnBegan( gesture );
		}

		protected void FireUpdating()
		{
			state = GestureRecognizerState.Updating;
			OnUpdating( gesture );
		}

		protected void FireEnd()
		{
			state = GestureRecognizerState.Ready;
			OnEnd( gesture );
		}

		protected void FireCanceled()
		{
			state = GestureRecognizerState.Ready;
			OnCanceled( gesture );
		}

		protected void FireFailed()
		{
			state = GestureRecognizerState.Ready;
		}
	}

	public abstract class SubscriptionBase
	{
		protected SubscriptionBase()
		{
			MobileInput.lastSubscription = this;
		}

		public abstract void Unsubscribe();
	}

	public enum EGestureCategory
	{
		Core,
		SingleTouch,
		Accelerometer
	}

	public static class GESTURE_CATEGORY_NAMES
	{
		public const string SINGLE_TOUCH = "Single Touch";
		public const string MULTI_TOUCH = "Multi Touch";
		public const string SHAPE = "Shape";
	}

	public static class GestureOrder
	{
		/// <summary>
		/// Touching runs first; recognizers without an order run last (Default).
		/// </summary>
		public const int Touching = 0;
		public const int Default = 1000;
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class GestureOrderAttribute : Attribute
	{
		public int order;
		public GestureOrderAttribute( int order )
		{
			this.order = order;
		}
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class GestureCategoryAttribute : Attribute
	{
		public GestureCategoryAttribute( EGestureCategory category, string name )
		{
		}
		public GestureCategoryAttribute( string name )
		{
		}
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class OnlyApplicableForGesturesAttribute : Attribute
	{
		public OnlyApplicableForGesturesAttribute( params Type[] gestureTypes )
		{
		}
	}
}
