/*
 * Passes a gesture when its position lies inside the stored CircleArea, tested with
 * CircleArea.Contains on every check.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
	public class CircleAreaCondition : GestureCondition
    {
        CircleArea circleArea;

        public CircleAreaCondition()
        {
        }

        public CircleAreaCondition(CircleArea circleArea)
        {
            this.circleArea = circleArea;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return circleArea.Contains(gesture.position);
        }
    }
}
