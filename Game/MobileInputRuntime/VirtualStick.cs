/*
 * Drives a named analog stick from touches. value is the finger's offset from the background
 * center, remapped past the dead zone to at most length 1. scale is that offset in pixels, clamped
 * to maxLimitRadius, and the thumb element is moved to show it. A touch that begins inside a
 * circle around the background starts During and OnEnd subscriptions for that finger. MakeInactive
 * zeroes everything before each gesture update, so outputs are nonzero only while a finger is
 * tracked. If the position is not fixed, the background jumps to where the touch began and returns
 * when it lifts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MobileInputExtensions;

namespace MobileInputRuntime
{
	[ExecuteInEditMode]
	public class VirtualStick : MonoBehaviour
	{
		[SerializeField]
		bool fixedPosition = true;
		/// <summary>
		/// floatableRadius sizes the start circle in floating mode. maxLimitRadius sizes it in
		/// fixed mode and also limits the thumb's travel.
		/// </summary>
		public Length floatableRadius = new Length(LengthUnit.RelativeToScreenHeight, 10,true);
		public Length deadZoneRadius = new Length(LengthUnit.RelativeToScreenHeight, 0,true);
		public Length maxLimitRadius = new Length(LengthUnit.RelativeToScreenHeight, 0.1f,true);

		public string stickName;
		public HUDElement thumb;
		public HUDElement background;

		[System.NonSerialized]
		public Vector2 value;
		[System.NonSerialized]
		public float scale;
		Vector2 originalAreaCenter;

		static Dictionary<string, VirtualStick> sticks = new Dictionary<string, VirtualStick>();

		Stack<SubscriptionBase> madeSubscriptions = new Stack<SubscriptionBase>();

		public static VirtualStick Get(string name)
		{
			if (sticks.ContainsKey (name)) {
				return sticks [name];
			}
			Debug.LogWarning ("Can't find virtual stick with name " + name);
			return null;
		}

		public bool FixedPosition{
			get { return fixedPosition;}
			// Changing the mode rebuilds the start subscription, because the circle's radius
			// depends on it; setting the same value does nothing.
			set {
				if (fixedPosition != value) {
					fixedPosition = value;
					ManageSubscription ();
				}
			}
		}

		public SimplifiedDirection simplifiedDirection{
			get {
				return value.GetSimplifiedDirection8 ();
			}
		}

		 void Start(){
			if (Application.isPlaying) {
				if (thumb == null) {
					throw new System.Exception ("Please attach any HUDElement for Thumb.");
				}

				if (background == null) {
					throw new System.Exception ("Please attach any HUDElement for Area.");
				}

				if (stickName.Length > 0) {
					if (sticks.ContainsKey (stickName)) {
						Debug.Log ("There are two virtual sticks with the same name : " + stickName);
					} else {
						sticks.Add (stickName, this);
					}
				}
				floatableRadius.FillFastPixels();
				deadZoneRadius.FillFastPixels();
				maxLimitRadius.FillFastPixels ();
				// Centers the thumb on the background before any touch.
				thumb.inputSpaceCenter = background.inputSpaceCenter;

				MobileInput.instance.OnBeforeUpdateGestures += this.MakeInactive;

				ManageSubscription ();
			}
		}

		void OnDestroy(){ Destroy (); }

		void Update(){
			if (!Application.isPlaying) {
				if (background != null && thumb != null) {
					background.EditorUpdate ();
					thumb.EditorUpdate ();
					thumb.inputSpaceCenter = background.inputSpaceCenter;
				}
			}
			
		}

		void Destroy(){
			if (sticks.ContainsKey (stickName)) {
				sticks.Remove (stickName);
			}
			MobileInput.instance.OnBeforeUpdateGestures -= this.MakeInactive;

			var count = madeSubscriptions.Count;
			for (var i = 0; i < count; i++) {
				madeSubscriptions.Pop ().Unsubscribe ();
			}
		}

		void MakeInactive()
		{
			background.isActive = false;
			thumb.isActive = false;
			value = Vector2.zero;
			scale = 0;
		}

		void TouchingOverAreaStarted(Touching touching){
			if (!fixedPosition) {
				// Saves the home position so TouchingEnd can put the background back.
				originalAreaCenter = background.inputSpaceCenter;
				background.inputSpaceCenter = touching.position;
				thumb.inputSpaceCenter = touching.position;
			}
			// This subscription has no area filter, so the finger keeps steering the stick even
			// after it leaves the start circle.
			MobileInput.During<Touching> ()
					.WithFingerId (touching.touch.fingerId)
					.Call (DuringTouching);

			// An end subscription outlives its touch, so it removes itself once the finger lifts.
			SubscriptionBase end = null;
			end = MobileInput.OnEnd<Touching> ()
				.WithFingerId (touching.touch.fingerId)
				.Call (TouchingEnd).Call (e => end.Unsubscribe ());
		}

		void TouchingEnd(Touching touching)
		{
			if (!fixedPosition) {
				background.inputSpaceCenter = originalAreaCenter;
			}
			// Snaps the thumb back to the center when the finger lifts.
			thumb.inputSpaceCenter = background.inputSpaceCenter;
		}

		void DuringTouching(Touching touching)
		{
			background.isActive = true;
			thumb.isActive = true;

			// With maxLimit 100 px and dead zone 20 px, a touch 150 px right gives scale 100,
			// thumb offset (100,0) and value (1,0); at 50 px, value is (0.375,0).
			Vector2 touchingPosition = touching.position - background.inputSpaceCenter;
			scale = touchingPosition.magnitude;
			// Guards the division below: a touch exactly on the center gives zero output.
			if (Mathf.Approximately(scale, 0))
			{
				touchingPosition = Vector2.zero;
				value = Vector2.zero;
			}else{

				// Normalizes to a unit direction, clamps the length, then scales back so the thumb
				// stays within maxLimitRadius.
				touchingPosition /= scale;
				if (scale > maxLimitRadius.fastPixels) {
					scale =  maxLimitRadius.fastPixels;
				}

				touchingPosition *= scale;

				if (scale > deadZoneRadius.fastPixels) {
					// The denominator is zero when maxLimitRadius equals deadZoneRadius, so the
					// maximum radius has to be larger.
					value = touchingPosition / scale * (scale - deadZoneRadius.fastPixels) / (maxLimitRadius.fastPixels - deadZoneRadius.fastPixels);
				} else {
					value = Vector2.zero;
				}
			}
			thumb.inputSpaceCenter = background.inputSpaceCenter + touchingPosition;
		}

		void ManageSubscription()
		{
			if (Application.isPlaying) {
				var count = madeSubscriptions.Count;
				for (var i = 0; i < count; i++) {
					madeSubscriptions.Pop ().Unsubscribe ();
				}
				if (fixedPosition) {
					// The circle captures the background center at call time as a value, so later
					// moves of the background don't move it.
					madeSubscriptions.Push (
							MobileInput.OnBegin<Touching> ()
						.Over (new CircleArea(background.inputSpaceCenter, maxLimitRadius.fastPixels))
						.Call (TouchingOverAreaStarted));
					
				} else {

					madeSubscriptions.Push (
						MobileInput.OnBegin<Touching> ()
						.Over (new CircleArea(background.inputSpaceCenter, floatableRadius.fastPixels))
						.Call (TouchingOverAreaStarted));
				}
				
			}
		}
	}
}
