/*
 * Passes gestures only after its timer reports completed, so matches during the initial delay are
 * rejected. Without arguments, the timer is built with 1f.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class DelayCondition : GestureCondition
    {
        SimpleTimer timer;

        public DelayCondition()
        {
            timer = new SimpleTimer(1f);
        }

        public DelayCondition(float delay, bool isRealtime = true)
        {
            timer = new SimpleTimer(delay, isRealtime);
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return timer.IsCompleted;
        }
    }
}
