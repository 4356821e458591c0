/*
 * Abstract base for screen elements that expose a center point in input space, an active flag and
 * an editor hook.
 */
using UnityEngine;

namespace MobileInputRuntime {
	public abstract class HUDElement : MonoBehaviour {

		[System.NonSerialized]
		public ReferenceRect referenceInputSpaceRect = new ReferenceRect();

		public abstract Vector2 inputSpaceCenter {
			get; set;
		}

		public virtual bool isActive {
			get; set;
		}

		public virtual void EditorUpdate() {

		}
	}
}
