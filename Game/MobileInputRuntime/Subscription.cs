/*
 * Base for all gesture subscriptions. A recognizer calls GestureRecognized, which runs the
 * subscriber's callbacks and Unity messages when the accumulated condition passes, and the failure
 * callbacks when it does not. Setup methods return the subscription so calls can be chained, and
 * each condition method ANDs a new node onto condition, building a nested AndCondition tree. A
 * pause timer can block all handling, including the failure callbacks, for a set time or until
 * UnPause.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MobileInputRuntime;

namespace MobileInputRuntime
{
    public abstract class Subscription<T> : SubscriptionBase where T : Gesture
    {
        /// <summary>
        /// The events start with an empty delegate so they can be invoked without a null check even
        /// when nothing has been added.
        /// </summary>
        public event Action<T> Do = delegate{};
        private event Action<T> OnConditionsFailed = delegate{};

        private Action DoWOArgument = delegate{};
        private Action OnConditionsFailedWOArgument = delegate{};

        /// <summary>
        /// Queued Unity messages are sent in the order they were added, after both kinds of Do
        /// callback.
        /// </summary>
        private List<UnityMessage> messages = new List<UnityMessage>();
        /// <summary>
        /// Starts as an always-true DefaultCondition, so a subscription with no added conditions
        /// fires for every gesture.
        /// </summary>
        public GestureCondition condition = new DefaultCondition();
        
        /// <summary>
        /// Starts at -1, the same value UnPause sets; GestureRecognized proceeds only while this
        /// timer reports completed.
        /// </summary>
        SimpleTimer pauseTimer = new SimpleTimer(-1);

        protected void GestureRecognized(T gesture)
        {
            // While paused, the gesture is dropped entirely, and neither the success nor the
            // failure callbacks run.
            if(!pauseTimer.IsCompleted) return;
            // The whole tree is checked once per gesture. Checks such as raycasts may write target
            // or camera data onto the gesture before the callbacks see it.
            if(condition.CheckCondition(gesture))
            {
                // Order: the typed Do handlers, then the parameterless ones, then each queued
                // message with the gesture as its argument.
                Do(gesture);
                DoWOArgument();
                for(int i = 0, count = messages.Count; i < count; i++)
                    messages[i].Send(gesture);
            }
            else
            {
                OnConditionsFailed(gesture);
                OnConditionsFailedWOArgument();
            }
        }
        
        #region Do Functions
        // without Argument
        public Subscription<T> Call(Action action)
        {
            DoWOArgument += action;
            return this;
        }
        
        // with Argument
        public Subscription<T> Call(Action<T> action)
        {
            Do += action;
            return this;
        }
        #endregion Do Functions
        
        #region Conditions Failed Do Function
        // without Argument
        public Subscription<T> CallWhenConditionsFailed(Action action)
        {
            OnConditionsFailedWOArgument += action;
            return this;
        }
        
        // with Argument
        public Subscription<T> CallWhenConditionsFailed(Action<T> action)
        {
            OnConditionsFailed += action;
            return this;
        }
        #endregion Conditions Failed Do Function
        
        #region Unity Messaging
        /// <summary>
        /// These messaging overloads differ only in message type, target kind and option. Each
        /// passes an empty array for the unused target kind because UnityMessage.Send walks both
        /// arrays. Overloads without an option use DontRequireReceiver, so a target lacking the
        /// method causes no error.
        /// </summary>
        public Subscription<T> BroadcastMessage(string methodName, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.Broadcast, methodName, gameObjects, new Component[0], SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> BroadcastMessage(string methodName, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.Broadcast, methodName, new GameObject[0], components, SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> BroadcastMessage(string methodName, SendMessageOptions sendMessageOption, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.Broadcast, methodName, gameObjects, new Component[0], sendMessageOption));
            return this;
        }

        public Subscription<T> BroadcastMessage(string methodName, SendMessageOptions sendMessageOption, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.Broadcast, methodName, new GameObject[0], components, sendMessageOption));
            return this;
        }

        public Subscription<T> SendMessage(string methodName, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessage, methodName, gameObjects, new Component[0], SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> SendMessage(string methodName, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessage, methodName, new GameObject[0], components, SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> SendMessage(string methodName, SendMessageOptions sendMessageOption, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessage, methodName, gameObjects, new Component[0], sendMessageOption));
            return this;
        }

        public Subscription<T> SendMessage(string methodName, SendMessageOptions sendMessageOption, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessage, methodName, new GameObject[0], components, sendMessageOption));
            return this;
        }

        public Subscription<T> SendMessageUpwards(string methodName, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessageUpwards, methodName, gameObjects, new Component[0], SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> SendMessageUpwards(string methodName, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessageUpwards, methodName, new GameObject[0], components, SendMessageOptions.DontRequireReceiver));
            return this;
        }

        public Subscription<T> SendMessageUpwards(string methodName, SendMessageOptions sendMessageOption, params GameObject[] gameObjects)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessageUpwards, methodName, gameObjects, new Component[0], sendMessageOption));
            return this;
        }

        public Subscription<T> SendMessageUpwards(string methodName, SendMessageOptions sendMessageOption, params Component[] components)
        {
            messages.Add(new UnityMessage(UnityMessageType.SendMessageUpwards, methodName, new GameObject[0], components, sendMessageOption));
            return this;
        }
        #endregion Unity Messaging

        #region Condition
        // All conditions must be met to fire the event
        public Subscription<T> Where(GestureCondition condition)
        {
            // Each call nests the existing condition as the left child. For example, Where(a) then
            // Where(b) gives And(And(Default, a), b), checked in call order.
            this.condition &= condition;
            return this;
        }
        
        public Subscription<T> Over(Collider collider, params Camera[] cameras)
        {
            condition &= Condition.Over(collider, cameras);
            return this;
        }
        
        public Subscription<T> Over(int layerMask, params Camera[] cameras)
        {
            condition &= Condition.Over(layerMask, cameras);
            return this;
        }

        public Subscription<T> Over2D(int layerMask, params Camera[] cameras)
        {
            condition &= Condition.Over2D(layerMask, cameras);
            return this;
        }
        
        public Subscription<T> Over(Rect rect)
        {
            condition &= Condition.Over(rect);
            return this;
        }
        
        public Subscription<T> Over(ReferenceRect referenceRect)
        {
            condition &= Condition.Over(referenceRect);
            return this;
        }
        public Subscription<T> Over(CircleArea circleArea)
        {
            condition &= Condition.Over(circleArea);
            return this;
        }
        
        /// <summary>
        /// Looks the object up by name once, when the chain runs. If the object is missing or has
        /// no collider, a warning is logged, no condition is added and the subscription stays
        /// unfiltered by position.
        /// </summary>
        public Subscription<T> Over(string name)
        {
            GameObject go = GameObject.Find(name);

            if (go == null)
            {
                Debug.LogWarning("GameObject with name " + name + " can't found.");
            }
            else
            {
                Collider collider = go.collider;
                
                if (collider == null)
                    Debug.LogWarning("Can't find any collider component on GameObject : " + name);
                else
                    this.condition &= Condition.Over(collider);
            }
            
            return this;
        }
        
        /// <summary>
        /// ContinousSubscription overrides this to also watch the Touching end and cancel events
        /// for the finger.
        /// </summary>
        public virtual Subscription<T> WithFingerId(int fingerId)
        {
            condition &= new FingerIdCondition(fingerId);
            return this;
        }
        
        /// <summary>
        /// Timeout and Delay create their timers in this call, not when gestures arrive.
        /// </summary>
        public Subscription<T> Timeout(float timeout, bool isRealtime = true)
        {
            condition &= Condition.Timeout(timeout, isRealtime);
            return this;
        }

        public Subscription<T> Delay(float delay, bool isRealtime = true)
        {
            condition &= Condition.Delay(delay, isRealtime);
            return this;
        }

        public void Pause(float duration, bool isRealtime = true)
        {
            pauseTimer.SetTimer(duration, isRealtime);
        }

        /// <summary>
        /// A pause of 1000000f with the default realtime flag; UnPause ends it by resetting the
        /// timer to -1.
        /// </summary>
        public void Pause()
        {
            pauseTimer.SetTimer(1000000f);
        }

        public void UnPause()
        {
            pauseTimer.SetTimer(-1);
        }
        #endregion Condition
    }
}
