/*
 * Subscription for a discrete gesture recognizer. The constructor attaches GestureRecognized to
 * the recognizer's OnRecognized event, so the subscription is live as soon as it exists, and
 * Unsubscribe removes that handler.
 */
using UnityEngine;

using MobileInputRuntime;

namespace MobileInputRuntime
{
    public class DiscreteSubscription<T> : Subscription<T> where T : DiscreteGesture
    {
        DiscreteGestureRecognizer<T> subscribedRecognizer;

        public DiscreteSubscription()
        {
            subscribedRecognizer = DiscreteGestureRecognizer<T>.instance;
            subscribedRecognizer.OnRecognized += GestureRecognized;
        }
        
        public DiscreteSubscription(string recognizerName)
        {
            // The as cast yields null when the named recognizer is not a
            // DiscreteGestureRecognizer<T>, and the next line then throws a
            // NullReferenceException.
            subscribedRecognizer = GestureRecognizer.GetRecognizerForGestureWithName<T>(recognizerName) as DiscreteGestureRecognizer<T>;
            subscribedRecognizer.OnRecognized += GestureRecognized;
        }

        public override void Unsubscribe()
        {
            subscribedRecognizer.OnRecognized -= GestureRecognized;
        }
    }
}
