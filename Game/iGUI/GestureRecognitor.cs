/*
 * Base for gesture checks. validateGesture reports whether the gesture matched.
 */
using UnityEngine;

namespace iGUI {
	public abstract class GestureRecognitor {
		public abstract bool validateGesture();
	}
}
