/*
 * Combines four HUDElements into a named direction pad whose direction and directionVector are
 * rebuilt from touches in each gesture update. Start averages the four element centers into a
 * circular touch area sized by activeAreaRadius. MakeInactive clears every output before each
 * update. DuringTouching then sorts the touch offset from the center into four or eight directions
 * and lights one or two elements. needsPressedOver decides whether a touch must begin inside the
 * circle before it is tracked by finger, or whether any touch inside it counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MobileInputRuntime;
using MobileInputExtensions;

namespace MobileInputRuntime
{
	[ExecuteInEditMode]
	public class VirtualDpad : MonoBehaviour
	{

		public string dpadName;

		public HUDElement right;
		public HUDElement down;
		public HUDElement	left;
		public HUDElement up;

		/// <summary>
		/// These are measured in screen-height units and converted to pixels in Start. Touches
		/// closer to the center than deadZoneRadius report None.
		/// </summary>
		public Length deadZoneRadius = new Length(LengthUnit.RelativeToScreenHeight,0.05f, false);
		public Length activeAreaRadius = new Length(LengthUnit.RelativeToScreenHeight, 0.15f, false);

		/// <summary>
		/// Stays at zero center and radius until Start computes both.
		/// </summary>
		CircleArea touchableArea = new CircleArea (Vector2.zero, 0);
		public bool needsPressedOver;

		public DpadType type = DpadType.Dpad8Direction;


		public SimplifiedDirection direction;
		public Vector2 directionVector;

		static Dictionary<string, VirtualDpad> dpads = new Dictionary<string, VirtualDpad>();

		Stack<SubscriptionBase> madeSubscriptions = new Stack<SubscriptionBase>();

		public static VirtualDpad Get(string name)
		{
			if (dpads.ContainsKey (name)) {
				return dpads [name];
			}
			Debug.LogWarning ("Can't find virtual button with name " + name);
			return null;
		}

		 void Start(){
			if (Application.isPlaying) {
				// Uses Unity's object truth test, so destroyed elements also count as missing. The
				// component removes itself instead of throwing.
				if (!right || !left || !up || !down) {
					Debug.LogError ("Please fill all HUD Element properties.");
					// With an argument this resolves to Unity's Object.Destroy, not the private
					// parameterless Destroy below; that cleanup then runs through OnDestroy.
					Destroy (this);
					return;
				}
				if (dpadName.Length > 0) {
					if (dpads.ContainsKey (dpadName)) {
						Debug.Log ("There are two virtual sticks with the same name : " + dpadName);
					} else {
						dpads.Add (dpadName, this);
					}
				}
				deadZoneRadius.FillFastPixels ();
				activeAreaRadius.FillFastPixels ();

				// The center is the mean of the four element centers; for example, right
				// (300,200), left (100,200), up (200,300) and down (200,100) average to (200,200).
				touchableArea.center += right.referenceInputSpaceRect.rect.center;
				touchableArea.center += left.referenceInputSpaceRect.rect.center;
				touchableArea.center += up.referenceInputSpaceRect.rect.center;
				touchableArea.center += down.referenceInputSpaceRect.rect.center;
				touchableArea.center /= 4;
				// Uses the pixel value that FillFastPixels has just computed.
				touchableArea.radius = activeAreaRadius.fastPixels;

				MobileInput.instance.OnBeforeUpdateGestures += this.MakeInactive;

				ManageSubscription ();
			}
		}

		void OnDestroy(){ Destroy (); }

		void Destroy(){
			if (dpads.ContainsKey (dpadName)) {
				dpads.Remove (dpadName);
			}
			MobileInput.instance.OnBeforeUpdateGestures -= this.MakeInactive;

			var count = madeSubscriptions.Count;
			for (var i = 0; i < count; i++) {
				madeSubscriptions.Pop ().Unsubscribe ();
			}
		}

		void Update(){
			if (!Application.isPlaying) {
				if (left != null) {
					left.EditorUpdate ();
				}
				if (right != null) {
					right.EditorUpdate ();
				}
				if (up != null) {
					up.EditorUpdate ();
				}
				if (down != null) {
					down.EditorUpdate ();
				}
			}
		}

		void DeactivateAllDirections()
		{
			right.isActive = false;
			left.isActive = false;
			up.isActive = false;
			down.isActive = false;
		}

		/// <summary>
		/// Runs before each gesture update; DuringTouching then relights only the elements the
		/// finger points at this frame and sets the direction again.
		/// </summary>
		void MakeInactive()
		{
			DeactivateAllDirections ();
			direction = SimplifiedDirection.None;
			directionVector = Vector2.zero;
		}

		void DuringTouching(Touching touching)
		{
			Vector2 distance = touching.position - touchableArea.center;
			// Comparing squared lengths avoids a square root; with a 20 px dead zone, a 15 px
			// offset gives 225 ≤ 400 and so None.
			if (distance.sqrMagnitude > deadZoneRadius.fastPixels * deadZoneRadius.fastPixels) {
				switch (type) {
				case DpadType.Dpad8Direction:
					direction = distance.GetSimplifiedDirection8 ();
					break;
				case DpadType.Dpad4Direction:
					direction = distance.GetSimplifiedDirection4 ();
					break;
				}
			} else {
				this.direction = SimplifiedDirection.None;
			}
			// None matches no case, so no element lights and directionVector stays as MakeInactive left it.
			switch (direction) {

			case SimplifiedDirection.Down:
				down.isActive = true;
				directionVector.x = 0;
				directionVector.y = -1;
				break;
			// Diagonals light two elements, and their vector has both components at ±1 without
			// being normalized, so its length is about 1.41.
			case SimplifiedDirection.DownLeft:
				down.isActive = true;
				left.isActive = true;
				directionVector.x = -1;
				directionVector.y = -1;
				break;
			case SimplifiedDirection.DownRight:
				down.isActive = true;
				right.isActive = true;
				directionVector.x = 1;
				directionVector.y = -1;
				break;
			case SimplifiedDirection.Left:
				left.isActive = true;
				directionVector.x = -1;
				directionVector.y = 0;
				break;
			case SimplifiedDirection.Right:
				right.isActive = true;
				directionVector.x = 1;
				directionVector.y = 0;
				break;
			case SimplifiedDirection.Up:
				up.isActive = true;
				directionVector.x = 0;
				directionVector.y = 1;
				break;
			case SimplifiedDirection.UpLeft:
				up.isActive = true;
				left.isActive = true;
				directionVector.x = -1;
				directionVector.y = 1;
				break;
			case SimplifiedDirection.UpRight:
				up.isActive = true;
				right.isActive = true;
				directionVector.x = 1;
				directionVector.y = 1;
				break;
			}
		}

		/// <summary>
		/// Follows only the finger that began over the pad, and only while it stays inside the
		/// circle.
		/// </summary>
		void TouchStartedOverDpad(Touching touching){
			MobileInput.During<Touching> ()
				.WithFingerId (touching.touch.fingerId)
				.Over (touchableArea)
				.Call (DuringTouching);
		}

		void ManageSubscription()
		{
			if (Application.isPlaying) {
				// Pops all earlier subscriptions so a repeat call leaves exactly one active
				// handler.
				var count = madeSubscriptions.Count;
				for (var i = 0; i < count; i++) {
					madeSubscriptions.Pop ().Unsubscribe ();
				}
				if (needsPressedOver) {
					madeSubscriptions.Push (
						MobileInput.OnBegin<Touching> ()
						.Over (touchableArea)
						.Call (TouchStartedOverDpad));
				} else {

					madeSubscriptions.Push (
						MobileInput.During<Touching> ()
						.Over (touchableArea)
						.Call (DuringTouching)
					);
				}

			}
		}
	}
}
