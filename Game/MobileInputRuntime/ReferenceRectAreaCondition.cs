/*
 * Passes a gesture when its position lies inside the rect of a ReferenceRect. The rect property is
 * read on every check rather than copied when the condition is built.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class ReferenceRectAreaCondition : GestureCondition
    {
        ReferenceRect referenceRect;

        public ReferenceRectAreaCondition()
        {
        }

        public ReferenceRectAreaCondition(ReferenceRect referenceRect)
        {
            this.referenceRect = referenceRect;
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return referenceRect.rect.Contains(gesture.position);
        }
    }
}
