/*
 * Static factory methods that build the GestureCondition kinds used by subscriptions, so callers
 * write Condition.Over(...) rather than naming each condition class. Over is overloaded by
 * argument type to choose a 3D raycast, screen rectangle, reference rectangle or circle-area test.
 * The 2D circle cast has its own name, Over2D, because it shares the int layer-mask signature with
 * the 3D Over.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    public static class Condition
    {
        public static RaycastCondition Over(Collider collider, params Camera[] cameras)
        {
            return new RaycastCondition(collider, cameras);
        }
        
        public static RaycastCondition Over(int layerMask, params Camera[] cameras)
        {
            return new RaycastCondition(layerMask, cameras);
        }

        public static Circlecast2DCondition Over2D(int layerMask, params Camera[] cameras)
        {
            return new Circlecast2DCondition(layerMask, cameras);
        }

        public static RectAreaCondition Over(Rect rect)
        {
            return new RectAreaCondition(rect);
        }

        public static ReferenceRectAreaCondition Over(ReferenceRect referenceRect)
        {
            return new ReferenceRectAreaCondition(referenceRect);
        }

        public static CircleAreaCondition Over(CircleArea circleArea)
        {
            return new CircleAreaCondition(circleArea);
        }

        public static FingerIdCondition FingerId(int fingerId)
        {
            return new FingerIdCondition(fingerId);
        }

        /// <summary>
        /// Both timer-based factories default to realtime, and their timers are created here, when
        /// the condition is built, not when a gesture arrives.
        /// </summary>
        public static TimeoutCondition Timeout(float timeout, bool isRealtime = true)
        {
            return new TimeoutCondition(timeout, isRealtime);
        }

        public static DelayCondition Delay(float delay, bool isRealtime = true)
        {
            return new DelayCondition(delay, isRealtime);
        }
    }
}
