/*
 * Lets a scene component subscribe to a gesture without code. At Start it picks one of
 * MobileInput's static subscribe methods by event kind and closes it over the gesture type named
 * by a string. It then chains Where with all stored conditions joined by AndCondition, and
 * SendMessage to the target objects. EasyCondition wraps one condition in a hidden, unsaved
 * ScriptableObject so the list can hold it.
 */
using MobileInputExtensions;
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;

namespace MobileInputRuntime {
	[System.Serializable]
	public class EasyCondition : ScriptableObject {
		public GestureCondition condition;
		
		public void OnEnable() {
			// HideAndDontSave keeps the object out of the hierarchy and stops it being saved with
			// the scene.
			hideFlags = HideFlags.HideAndDontSave;
		}
	}

	public class EasySubscribe : MonoBehaviour {

		public string gestureTypeName = string.Empty;
		public string recognizerName;
		public bool isDiscrete;
		public MobileInputDiscreteGestureEvent discreteGestureEvent;
		public MobileInputContinousGestureEvent continousGestureEvent = MobileInputContinousGestureEvent.During;
		public List<EasyCondition> conditions = new List<EasyCondition>();
		public GameObject[] targetObjects = new GameObject[0];
		public SubscriptionBase subscription;
		public string methodName;

		private void Start() {
			// An empty name or the placeholder selection text means no gesture was chosen, so no
			// subscription is made.
			if( gestureTypeName.Length == 0 || gestureTypeName == "Please Select Target Gesture...")
				return;

			// With no targets set, this component's own GameObject receives the messages.
			if( targetObjects.Length == 0) {
				MobileInputUtils.AddElement( ref targetObjects, gameObject);
			}

			MethodInfo m = null;

			Type[] constructorParameterTypes = new Type[ 0];
			// A non-empty recognizer name selects the overload that takes one string, and the same
			// name is passed as its argument further down.
			if( recognizerName.Length > 0) {
				constructorParameterTypes = new Type[]{ typeof(string)};
			}

			if( isDiscrete) {
				// A discrete gesture only has the On event, so any other value leaves m null and
				// nothing is subscribed.
				switch( discreteGestureEvent) {
					case MobileInputDiscreteGestureEvent.On:
					m = typeof(MobileInput).GetMethod("On", constructorParameterTypes);
					break;
				}
				
			} else {
				switch( continousGestureEvent) {
				
				case MobileInputContinousGestureEvent.OnBegin:
					m = typeof(MobileInput).GetMethod("OnBegin", constructorParameterTypes);
					break;
					
				case MobileInputContinousGestureEvent.During:
					m = typeof(MobileInput).GetMethod("During", constructorParameterTypes);
					break;
				
				case MobileInputContinousGestureEvent.OnEnd:
					m = typeof(MobileInput).GetMethod("OnEnd", constructorParameterTypes);
					break;
				
				case MobileInputContinousGestureEvent.OnCancel:
					m = typeof(MobileInput).GetMethod("OnCancel", constructorParameterTypes);
					break;
				}
			}

			// dont generate if we have no method info to invoke.
			if( m != null) {

				object[] neededObjectForInvoke = new object[ 0];
				if( recognizerName.Length > 0) {
					neededObjectForInvoke = new object[]{ recognizerName};
				}
				
				object newSubscription = m.MakeGenericMethod( Type.GetType( gestureTypeName)).Invoke( null, neededObjectForInvoke);// we need a null - reference.
				
				// add conditions
				newSubscription = newSubscription.GetType().GetMethod("Where").Invoke( newSubscription, new object[]{ new AndCondition(GetConditions())});
				
				newSubscription.GetType().GetMethod("SendMessage", new Type[]{typeof(string), typeof(GameObject[])}).Invoke( newSubscription, 
				        new object[] { methodName, targetObjects});
				subscription = newSubscription as SubscriptionBase;
			}
			
		}
		
		/// <summary>
		/// Copies each wrapped condition in list order; an empty list gives an empty array.
		/// </summary>
		private GestureCondition[] GetConditions() {
			int count = conditions.Count;
			GestureCondition[] ret = new GestureCondition[ count];
			for( int i = 0; i < count; i++ ) {
				ret[ i] = conditions[ i].condition;
			}
			return ret;
		}
	}
	
	public enum MobileInputDiscreteGestureEvent {
		On
	}
	
	public enum MobileInputContinousGestureEvent {
		OnBegin,
		During,
		OnEnd,
		OnCancel

	}
}
