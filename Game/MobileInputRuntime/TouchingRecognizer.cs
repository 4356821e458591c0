/*
 * Turns every touch reported by MobileInput into continuous Touching events. Each frame, the
 * recognizer's gesture is loaded with a touch and its position, and that touch's phase selects the
 * began, updating, end or canceled event. Subscriptions listen to these events, and
 * ContinousSubscription uses the end and cancel events to drop finger-bound subscriptions. A
 * static helper also sorts a 2D vector into one of eight directions.
 */
using UnityEngine;

using MobileInputRuntime;

namespace MobileInputRuntime
{
    [GestureOrder(GestureOrder.Touching)]
    [GestureCategory(EGestureCategory.Core, "Core")]
    [GestureDescription("Core gesture class for handling touches in a standartized, event based manner. Starts when a touch is started and fires until the touch is lifted.")]
    public class TouchingRecognizer : ContinousGestureRecognizer<Touching>
    {
        public override void UpdateGestureRecognizer()
        {
            // count and i are members of the base recognizer, not locals.
            count = MobileInput.touchCount;

            for (i = 0; i < count; i++)
            {
                TouchInfo touch = MobileInput.touches[i];

                switch (touch.phase)
              {
                    case TouchPhase.Began:
                        // The same gesture field is overwritten for each touch, so handlers that
                        // keep the reference see it change as later touches are processed.
                        gesture.touch = touch;
                        gesture.position = touch.position;
                        FireBegan();
                        break;
                    // Moved and Stationary both count as updating, so OnUpdating fires every frame
                    // a touch is held.
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        gesture.touch = touch;
                        gesture.position = touch.position;
                        FireUpdating();
                        break;
                    case TouchPhase.Ended:
                        gesture.touch = touch;
                        gesture.position = touch.position;
                        FireEnd();
                        break;
                    case TouchPhase.Canceled:
                        gesture.touch = touch;
                        gesture.position = touch.position;
                        FireCanceled();
                        break;
                }
            }
        }
        
        /// <summary>
        /// Compares |x / y| against 0.5 and 2: at or below 0.5 the vector counts as vertical, at or
        /// above 2 as horizontal, and in between as diagonal. For example, (1, 3) gives 0.33, which
        /// is Up; (3, 1) gives 3, which is Right; (1, 1) gives 1, which is UpRight.
        /// </summary>
        public static SimplifiedDirection GetSimplifiedDirection8(Vector2 vec)
        {
            // y = 0 with x nonzero gives infinity, and so Left or Right. (0, 0) gives NaN, which
            // fails every comparison and falls through to Left.
            float xDividedByY = Mathf.Abs(vec.x / vec.y);

            bool isNearAxis = true;
            if (0.5f < xDividedByY && xDividedByY < 2)
            {
                isNearAxis = false;
            }

            if (isNearAxis)
            {
                if (xDividedByY <= 0.5f)
                {
                    if (vec.y > 0f)
                    {
                        return SimplifiedDirection.Up;
                    }
                    else
                    {
                        return SimplifiedDirection.Down;
                    }
                }
                else
                {
                    if (vec.x > 0f)
                    {
                        return SimplifiedDirection.Right;
                    }
                    else
                    {
                        return SimplifiedDirection.Left;
                    }
                }
            }
            else
            {
                if (vec.x > 0f)
                {
                    if (vec.y > 0f)
                    {
                        return SimplifiedDirection.UpRight;
                    }
                    else
                    {
                        return SimplifiedDirection.DownRight;
                    }
                }
                else
                {
                    if (vec.y > 0f)
                    {
                        return SimplifiedDirection.UpLeft;
                    }
                    else
                    {
                        return SimplifiedDirection.DownLeft;
                    }
                }
            }
        }
    }

    public class Touching : ContinousGesture
    {
        
    }
}
