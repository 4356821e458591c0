using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Base of the actions an element runs on its events (onClick and the like). With no targets,
	/// an action acts on nothing unless the subclass picks its caller.
	/// </summary>
	public class iGUIAction : MonoBehaviour
	{
		public iGUIElement[] targets = new iGUIElement[0];

		[System.NonSerialized][HideInInspector]
		public iGUIElement caller;

		/// <summary>
		/// Called by the element when it lays out (initActions).
		/// </summary>
		public virtual void init(iGUIElement caller)
		{
			this.caller = caller;
		}

		/// <summary>
		/// Called by the element when its event fires (executeActions).
		/// </summary>
		public virtual void act(iGUIElement caller)
		{
		}
	}
}
