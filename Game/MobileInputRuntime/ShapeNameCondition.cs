/*
 * Passes a ShapeRecognized gesture whose name equals shapeName. For any other gesture type, the
 * cast throws, the catch logs a warning and the check returns true, so the condition is skipped
 * rather than blocking the subscription.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    [OnlyApplicableForGestures(typeof(ShapeRecognized))]
    public class ShapeNameCondition : GestureCondition
    {
        public string shapeName;

        public ShapeNameCondition()
        {
        }

        public ShapeNameCondition(string shapeName)
        {
            this.shapeName = shapeName;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            try
            {
                return ((ShapeRecognized)gesture).name == shapeName;
            }
            catch
            {
                Debug.LogWarning("Adding a shape name condition to  a " + gesture.GetType().Name + " subscription is forbidden. Condition is ignored.");
            }
            return true;
        }
    }
}
