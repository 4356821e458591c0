/*
 * Inverts the wrapped condition's result. The parameterless constructor leaves the wrapped
 * condition unset, so one must be provided before CheckCondition runs.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    [System.Serializable]
    public class NotCondition : GestureCondition
    {
        GestureCondition condition;

        public NotCondition()
        {
        }

        public NotCondition(GestureCondition condition)
        {
            this.condition = condition;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return !condition.CheckCondition(gesture);
        }
    }
}
