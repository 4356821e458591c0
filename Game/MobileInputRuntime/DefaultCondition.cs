/*
 * Condition that ignores the gesture and returns a fixed value, true unless false is passed. It is
 * the neutral starting condition of a subscription and the padding used by AndCondition.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class DefaultCondition : GestureCondition
    {
        bool value;

        public DefaultCondition()
        {
            value = true;
        }

        public DefaultCondition(bool value)
        {
            this.value = value;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return value;
        }
    }
}
