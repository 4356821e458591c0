/*
 * Tests whether a gesture's screen position, projected into 2D world space by each camera in turn,
 * overlaps a 2D collider within a circle. The circle's radius is a Length converted to world
 * units. The condition is set up either with a target collider or with a layer mask, and both
 * constructors fall back to Camera.main when no cameras are given. On a hit it records the found
 * GameObject and the camera on the gesture.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    public class Circlecast2DCondition : GestureCondition
    {
        public Collider2D targetCollider;

        public int layerMask;
        public Camera[] cameras;

        public Length radius = new Length(LengthUnit.Inches, 0.2f);

        public Circlecast2DCondition(Collider2D collider, params Camera[] cameras)
        {
            targetCollider = collider;

            this.cameras = cameras;

            if (cameras == null || cameras.Length == 0)
                this.cameras = new Camera[] { Camera.main };
        }

        public Circlecast2DCondition(int layerMask, params Camera[] cameras)
        {
            this.layerMask = layerMask;

            this.cameras = cameras;

            if (cameras == null || cameras.Length == 0)
                this.cameras = new Camera[] { Camera.main };
        }

        public override bool CheckCondition(Gesture gesture)
        {
            // A set target replaces the layer mask with its own layer's single bit on every check;
            // for example, layer 8 gives 1 << 8 = 256.
            if (targetCollider != null)
                layerMask = 1 << targetCollider.gameObject.layer;

            int count = cameras.Length;
            for (int i = 0; i < count; i++)
            {
                // Example: a radius of 0.2 inches is converted to 2D world units. The cameras are
                // tried in order and the first match wins; the target, when among the overlaps,
                // is the hit, else the first overlap.
                Collider2D[] hits = Physics2D.OverlapCircleAll(cameras[i].ScreenToWorldPoint(gesture.position).ToVec2XY(), radius.worldUnit2D, layerMask);
                Collider2D hit = System.Array.IndexOf(hits, targetCollider) >= 0 ? targetCollider : hits.Length > 0 ? hits[0] : null;
                
                if (hit != null)
                {
                    // The overlap and camera are written before the target test, so with a target
                    // set, a non-target overlap can remain on the gesture even when the check
                    // fails.
                    gesture.target = hit.gameObject;
                    gesture.raycastCamera = cameras[i];

					// Without a target, any overlap on the mask counts.
					if (targetCollider == null)
						return true;
                    
                    if (hit == targetCollider)
                        return true;
                }
            }

            return false;
        }
    }
}
