/*
 * Turns a HUDElement into a named button whose press state comes from touch subscriptions and is
 * reported through OnDown, DuringPressed and OnUp. In each gesture update, MakeInactive (the
 * before hook) saves the last state and clears it, touch callbacks set isActive again for fingers
 * over the element, and CheckStateChange (the after hook) compares the two. needsPressedOver
 * decides whether a press must begin over the element. remainActiveUntilLiftOff keeps the button
 * lit until that finger lifts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MobileInputRuntime
{
	[ExecuteInEditMode]
	public class VirtualButton : MonoBehaviour
	{
		/// <summary>
		/// Starting every event with an empty lambda lets CheckStateChange invoke it without a null
		/// check.
		/// </summary>
		public event Action OnDown = () => { };

		public event Action DuringPressed = () => { };

		public event Action OnUp = () => { };




		public string buttonName;
		public HUDElement hudElement;
		public bool needsPressedOver;
		public bool remainActiveUntilLiftOff;

		bool lastIsActive = false;

		/// <summary>
		/// Shared by all buttons: the first button to register a name keeps it, and later
		/// duplicates are only logged.
		/// </summary>
		static Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();

		Stack<SubscriptionBase> madeSubscriptions = new Stack<SubscriptionBase>();
		public static VirtualButton Get(string name)
		{
			if (buttons.ContainsKey (name)) {
				return buttons [name];
			}
			Debug.LogWarning ("Can't find virtual button with name " + name);
			return null;
		}

		public bool IsPressed
		{
			get { return hudElement.isActive; }
		}

		 void Start(){
			if (Application.isPlaying) {
				if (hudElement == null) {
					throw new System.Exception ("Please attach any HUDElement.");
				}
				// With an empty name the button is never registered, so Get can't find it.
				if (buttonName.Length > 0) {
					if (buttons.ContainsKey (buttonName)) {
						Debug.Log ("There are two virtual sticks with the same name : " + buttonName);
					} else {
						buttons.Add (buttonName, this);
					}
				}

				MobileInput.instance.OnBeforeUpdateGestures += this.MakeInactive;
				MobileInput.instance.OnAfterUpdateGestures += this.CheckStateChange;

				ManageSubscription ();
			}
		}

		void OnDestroy(){ Destroy (); }

		void Destroy(){
			if (buttons.ContainsKey (buttonName)) {
				buttons.Remove (buttonName);
			}
			MobileInput.instance.OnBeforeUpdateGestures -= this.MakeInactive;
			MobileInput.instance.OnAfterUpdateGestures -= this.CheckStateChange;

			// Count is read once because each Pop shrinks the stack during the loop.
			var count = madeSubscriptions.Count;
			for (var i = 0; i < count; i++) {
				madeSubscriptions.Pop ().Unsubscribe ();
			}
		}

		void Update(){
			if (!Application.isPlaying) {
				if (hudElement != null) {
					hudElement.EditorUpdate ();
				}
			}
		}

		void MakeInactive()
		{
			lastIsActive = hudElement.isActive;
			// When the button stays lit until lift-off, the OnEnd handler from
			// TouchStartedOverButton clears the flag instead.
			if (!remainActiveUntilLiftOff) {
				hudElement.isActive = false;
			}
		}

		void TouchingOverButton(Touching touching)
		{
			hudElement.isActive = true;
		}

		void TouchStartedOverButton(Touching touching){
			if (remainActiveUntilLiftOff) {
				hudElement.isActive = true;
				// An end subscription outlives its touch, so it removes itself once the finger lifts.
				SubscriptionBase end = null;
				end = MobileInput.OnEnd<Touching> ()
					.WithFingerId (touching.touch.fingerId)
					.Call ((e) => {
						hudElement.isActive = false;
						end.Unsubscribe ();
					});
			} else {
				MobileInput.During<Touching> ()
					.WithFingerId (touching.touch.fingerId)
					.Over (hudElement.referenceInputSpaceRect)
					.Call (TouchingOverButton);
			}
		}

		void ManageSubscription()
		{
			if (Application.isPlaying) {
				var count = madeSubscriptions.Count;
				// Clearing earlier subscriptions first means a repeat call doesn't stack duplicate
				// handlers.
				for (var i = 0; i < count; i++) {
					madeSubscriptions.Pop ().Unsubscribe ();
				}
				if (needsPressedOver) {
					madeSubscriptions.Push (
							MobileInput.OnBegin<Touching> ()
						.Over (hudElement.referenceInputSpaceRect)
						.Call (TouchStartedOverButton));
				} else {

					madeSubscriptions.Push (
						MobileInput.During<Touching> ()
						.Over (hudElement.referenceInputSpaceRect)
						.Call (TouchingOverButton)
					);
				}
			}
		}

		void CheckStateChange(){
			// A transition fires OnDown or OnUp; DuringPressed then follows in the same call while
			// the button is held. For example, a first pressed update fires OnDown then
			// DuringPressed.
			if (lastIsActive != hudElement.isActive) {
				if (hudElement.isActive) {
					OnDown () ;
				} else {
					OnUp () ;
				}
			}
			if (hudElement.isActive) {
				DuringPressed();
			}
		}
	}
}
