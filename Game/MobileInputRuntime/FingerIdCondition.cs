/*
 * Passes only gestures whose touch finger id equals the stored one. The parameterless constructor
 * stores -1.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    [System.Serializable]
    public class FingerIdCondition : GestureCondition
    {
        public int fingerId; 

        public FingerIdCondition()
        {
            fingerId = -1;
        }

        public FingerIdCondition(int fingerId)
        {
            this.fingerId = fingerId;
        }

        public override bool CheckCondition(Gesture gesture)
        {
			return gesture.touch.fingerId == fingerId;
        }
    }
}
