/*
 * Subscriptions for continuous gestures, each binding handling to one phase event of a
 * ContinousGestureRecognizer<T>: began, updating, end or canceled. The base picks the recognizer,
 * either the type's default instance or one found by name, before the subclass constructor
 * attaches its handler. Unsubscribe removes that same handler. For the began and updating kinds,
 * WithFingerId also listens to the Touching recognizer, so the subscription drops itself when that
 * finger's touch ends or is canceled.
 */
using UnityEngine;

using MobileInputRuntime;

namespace MobileInputRuntime
{
    public abstract class ContinousSubscription<T> : Subscription<T> where T : ContinousGesture
    {
        protected ContinousGestureRecognizer<T> subscribedRecognizer;
        int subscribedFingerId = -9999;
        
        public ContinousSubscription()
        {
            subscribedRecognizer = ContinousGestureRecognizer<T>.instance;
        }
        
        public ContinousSubscription(string recognizerName)
        {
            // The as cast leaves the field null when the named recognizer is not a
            // ContinousGestureRecognizer<T>, and the subclass constructor then fails when
            // attaching its handler.
            subscribedRecognizer = GestureRecognizer.GetRecognizerForGestureWithName<T>(recognizerName) as ContinousGestureRecognizer<T>;
        }
        
        /// <summary>
        /// Runs for every Touching end or cancel, but acts only for the tracked finger. It then
        /// removes both this subscription's phase handler and these two Touching handlers.
        /// </summary>
        protected void CancelSubscription(Touching gesture)
        {
            if(gesture.touch.fingerId == subscribedFingerId)
			{
				Unsubscribe();
				
				ContinousGestureRecognizer<Touching> recognizer = ContinousGestureRecognizer<Touching>.instance;
				recognizer.OnCanceled -= CancelSubscription;
				recognizer.OnEnd -= CancelSubscription;
			}
        }
        
        /// <summary>
        /// The base call adds the FingerIdCondition. Recording the finger and hooking the Touching
        /// end and cancel events lets CancelSubscription notice when that finger lifts.
        /// </summary>
        public override Subscription<T> WithFingerId(int fingerId)
        {
            base.WithFingerId(fingerId);
            
            subscribedFingerId = fingerId;
            
            ContinousGestureRecognizer<Touching> recognizer = ContinousGestureRecognizer<Touching>.instance;
			recognizer.OnCanceled += CancelSubscription;
			recognizer.OnEnd += CancelSubscription;
			
			return this;
        }
    }
    
    

    public class BeginSubscription<T> : ContinousSubscription<T> where T : ContinousGesture
    {
        public BeginSubscription()
        {
            subscribedRecognizer.OnBegan += GestureRecognized;
        }
        
        public BeginSubscription(string recognizerName) : base(recognizerName)
        {
            subscribedRecognizer.OnBegan += GestureRecognized;
        }

        public override void Unsubscribe()
        {
            subscribedRecognizer.OnBegan -= GestureRecognized;
        }
    }

    public class DuringSubscription<T> : ContinousSubscription<T> where T : ContinousGesture
    {
        public DuringSubscription()
        {
            subscribedRecognizer.OnUpdating += GestureRecognized;
        }
        
        public DuringSubscription(string recognizerName) : base(recognizerName)
        {
            subscribedRecognizer.OnUpdating += GestureRecognized;
        }

        public override void Unsubscribe()
        {
            subscribedRecognizer.OnUpdating -= GestureRecognized;
        }
    }

    public class EndSubscription<T> : ContinousSubscription<T> where T : ContinousGesture
    {
        public EndSubscription()
        {
            // The private wrapper is what gets attached, so Unsubscribe must remove the wrapper,
            // not GestureRecognized.
            subscribedRecognizer.OnEnd += _GestureRecognized;
        }
        
        public EndSubscription(string recognizerName) : base(recognizerName)
        {
            subscribedRecognizer.OnEnd += _GestureRecognized;
        }

        public override void Unsubscribe()
        {
            subscribedRecognizer.OnEnd -= _GestureRecognized;
        }

        void _GestureRecognized(T gesture)
        {
            GestureRecognized(gesture);
        }
        
        /// <summary>
        /// Does not call the base override: the finger condition is added, but no Touching handlers
        /// are attached, so lifting the finger does not unsubscribe.
        /// </summary>
        public override Subscription<T> WithFingerId(int fingerId)
        {
            condition &= new FingerIdCondition(fingerId);
            return this;
        }
    }

    public class CancelSubscription<T> : ContinousSubscription<T> where T : ContinousGesture
    {
        public CancelSubscription()
        {
            subscribedRecognizer.OnCanceled += _GestureRecognized;
        }
        
        public CancelSubscription(string recognizerName) : base(recognizerName)
        {
            subscribedRecognizer.OnCanceled += _GestureRecognized;
        }

        public override void Unsubscribe()
        {
            subscribedRecognizer.OnCanceled -= _GestureRecognized;
        }

        void _GestureRecognized(T gesture)
        {
            // Unsubscribes after the first canceled gesture even if the subscription was paused or
            // its conditions failed, so it handles at most one cancel.
            GestureRecognized(gesture);
            Unsubscribe();
        }
        
        public override Subscription<T> WithFingerId(int fingerId)
        {
            condition &= new FingerIdCondition(fingerId);
            return this;
        }
    }
}
