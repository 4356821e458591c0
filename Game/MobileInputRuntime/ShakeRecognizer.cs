/*
 * Recognizes a shake from the device's accelerometer events. An impact is an event whose
 * acceleration exceeds a threshold, and impacts must alternate to the opposite direction on the
 * dominant axis and follow one another within a time window. Once enough impacts are counted, it
 * fires the recognized event and then ignores input for a sleep period.
 */
using UnityEngine;

using MobileInputRuntime;
using MobileInputExtensions;

namespace MobileInputRuntime
{
    [GestureCategory(EGestureCategory.Accelerometer, "Accelerometer")]
    [GestureDescription("Observes accelerometer values of the mobile device and fires event when a shake with the given properties is recognized.")]
    public class ShakeRecognizer : DiscreteGestureRecognizer<Shake>
    {
        [SerializeField]
        private float impactThreshold = 1.6f;
        /// <summary>
        /// Cached square of the threshold, so each event can be compared with sqrMagnitude without
        /// a square root; for example, 1.6 gives 2.56.
        /// </summary>
        private float impactThresholdSquare;

        public float ImpactThreshold
        {
            get
            {
                return impactThreshold;
            }
            set
            {
                impactThreshold = value;
                impactThresholdSquare = impactThreshold * impactThreshold;
            }
        }
        
        public int neededImpactCount = 3;
        private int currentImpactCount;

        public float shakeMaxDeltaTime = 0.5f;
        private float lastImpactTime;
        private int lastImpactDirection;
        
        public float sleepDurationAfterRecognize = 1f;
        private float wakeTime = -1f;
        
        int accelerationEventCount;

        protected override void Awake()
        {
            base.Awake();
            // Running the setter fills impactThresholdSquare from the serialized value, because
            // inspector changes write the field directly and bypass the setter.
            ImpactThreshold = impactThreshold;
        }

        public override void UpdateGestureRecognizer()
        {
            if (wakeTime > MobileInput.realtimeSinceStartup) return;

            // The window is checked once per frame against the last impact. For example, with 0.5,
            // a 0.6 s gap resets the count before this frame's events are read.
            if (MobileInput.realtimeSinceStartup - lastImpactTime > shakeMaxDeltaTime)
            {
                currentImpactCount = 0;
            }

            accelerationEventCount = Input.accelerationEventCount;
            for (int i = 0; i < accelerationEventCount; i++)
            {
                AccelerationEvent accEvent = Input.GetAccelerationEvent(i);

                if (accEvent.acceleration.sqrMagnitude > impactThresholdSquare)
                {
                    int impactDirection = GetImpactDirection(accEvent.acceleration);

                    if (currentImpactCount > 0)
                    {
                        // After the first impact, only the exact opposite direction counts.
                        // Following +1 (positive x), only -1 is accepted, so +x, -x, +x reaches
                        // the default count of 3.
                        if (lastImpactDirection * -1 != impactDirection)
                        {
                            continue;
                        }
                    }

                    currentImpactCount++;
                    lastImpactTime = MobileInput.realtimeSinceStartup;
                    lastImpactDirection = impactDirection;
                }
            }

            if (currentImpactCount >= neededImpactCount)
            {
                FireRecognized();
                currentImpactCount = 0;
                wakeTime = MobileInput.realtimeSinceStartup + sleepDurationAfterRecognize;
            }
        }

        /// <summary>
        /// Returns ±1, ±2 or ±3 for the axis whose value in impactA is strictly largest, signed by
        /// the raw impact. A tie for the largest value gives 0.
        /// </summary>
        private int GetImpactDirection(Vector3 impact)
        {
            Vector3 impactA = impact.Abs();
            if (impactA.x > impactA.y && impactA.x > impactA.z)
            {
                if (impact.x > 0) return 1;
                else return -1;
            }
            else if (impactA.y > impactA.x && impactA.y > impactA.z)
            {
                if (impact.y > 0) return 2;
                else return -2;
            }
            else if (impactA.z > impactA.y && impactA.z > impactA.x)
            {
                if (impact.z > 0) return 3;
                else return -3;
            }

            return 0;
        }
    }

    public class Shake : DiscreteGesture
    {
    }
}
