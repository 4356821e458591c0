/*
 * Casts a 3D physics ray from the gesture's screen position through each camera in turn. It passes
 * on the first camera whose ray hits, within distance, a collider on the layer mask. When a target
 * collider is set, only that collider counts, and the mask is rebuilt from its layer. The camera
 * and raycast hit are stored on the gesture for later handlers.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class RaycastCondition : GestureCondition
    {
        public Collider targetCollider;

        public int layerMask;
        public Camera[] cameras;
        public float distance = Mathf.Infinity;

        public RaycastCondition()
        {
            cameras = new Camera[] { Camera.main };
        }

        public RaycastCondition(Collider collider, params Camera[] cameras)
        {
            targetCollider = collider;

            this.cameras = cameras;

            if (cameras == null || cameras.Length == 0)
                this.cameras = new Camera[] { Camera.main };
        }

        public RaycastCondition(int layerMask, params Camera[] cameras)
        {
            this.layerMask = layerMask;

            this.cameras = cameras;

            if (cameras == null || cameras.Length == 0)
                this.cameras = new Camera[] { Camera.main };
        }

        public override bool CheckCondition(Gesture gesture)
        {
            // For example, a target on layer 3 gives a mask of 1 << 3 = 8, overwriting any mask
            // passed in.
            if (targetCollider != null)
                layerMask = 1 << targetCollider.gameObject.layer;

            int count = cameras.Length;
            for (int i = 0; i < count; i++)
            {
                // The hit goes straight into gesture.raycastResult through the out argument.
                if (Physics.Raycast(cameras[i].ScreenPointToRay(gesture.position), out gesture.raycastResult, distance, layerMask))
                {
                    gesture.raycastCamera = cameras[i];

                    if (targetCollider == null)
                    {
                        // gesture.target is set only here, when no target collider was given.
                        gesture.target = gesture.raycastResult.collider.gameObject;
                        return true;
                    }

                    if (gesture.raycastResult.collider == targetCollider)
                        return true;
                }
            }

            return false;
        }
    }
}
