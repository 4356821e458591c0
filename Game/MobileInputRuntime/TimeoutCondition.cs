/*
 * Passes gestures only until its timer reports completed, the reverse of DelayCondition. Without
 * arguments, the timer is built with 1f.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class TimeoutCondition : GestureCondition
    {
        SimpleTimer timer;
        
        public TimeoutCondition()
        {
            timer = new SimpleTimer(1f);
        }

        public TimeoutCondition(float timeout, bool isRealtime = true)
        {
            timer = new SimpleTimer(timeout, isRealtime);
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return !timer.IsCompleted;
        }
    }
}
