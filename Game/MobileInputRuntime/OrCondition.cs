/*
 * Passes when either child passes. It checks condition1 first and skips condition2 once condition1
 * is true, so side effects of condition2, such as a raycast writing to the gesture, happen only
 * when condition1 fails.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class OrCondition : GestureCondition
    {
        GestureCondition condition1;
        GestureCondition condition2;
        
        public OrCondition(GestureCondition condition1, GestureCondition condition2)
        {
            this.condition1 = condition1;
            this.condition2 = condition2;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return condition1.CheckCondition(gesture) || condition2.CheckCondition(gesture);
        }
    }
}
