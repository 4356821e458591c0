/*
 * Holds the per-finger state shared by the input manager and every recognizer: raw per-frame
 * values, start data, accumulated movement, and bounded velocity and speed histories.
 */
using UnityEngine;

namespace MobileInputRuntime {
	public class TouchInfo {
        
		public int          fingerId;
		
		public Vector2      deltaPosition;
		public Vector2      position;
		public float        deltaTime;
		public TouchPhase   phase;

		public float        startTime;
		public Vector2      startPosition; 
		
		public Vector2      totalMovement;
		
		public FixedSizedBuffer<Vector2> velocityBuffer = new FixedSizedBuffer<Vector2>(10);
		public FixedSizedBuffer<float> speedBuffer = new FixedSizedBuffer<float>(10);
		
		public bool isRoughlyStationary;
		public object userData;
		
		/// <summary>
		/// Measured against MobileInput's clock, so it keeps growing after the touch ends.
		/// </summary>
		public float timeElapsed {
            get {return MobileInput.realtimeSinceStartup - startTime;}
        }

        public Vector2 totalDisplacement {
            get {return position - startPosition;}
        }

		/// <summary>
		/// Called when a finger id is reused, so a new touch starts from empty history.
		/// </summary>
		public void Reset() {
			totalMovement = Vector2.zero;
			velocityBuffer.Clear();
			speedBuffer.Clear();
			isRoughlyStationary = false;
            userData = null;
		}
        
	}    

}
