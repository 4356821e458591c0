/*
 * Adds a shape-name filter to ShapeRecognized subscriptions by ANDing a ShapeNameCondition onto
 * the existing condition, then returns the subscription for chaining.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    public static class SubscriptionExtexsions
    {
        public static Subscription<ShapeRecognized> WithShapeName(this Subscription<ShapeRecognized> subscription, string shapeName)
        {
            subscription.condition &= new ShapeNameCondition(shapeName);
            return subscription;
        }
    }
}
