/*
 * Sets every target element's position and size to the fixed values stored here, then refreshes
 * each target's rect.
 */
using UnityEngine;
using iGUI;

namespace iGUI {
	public class iGUIPositionAndSizeAction:iGUIAction {
		
		public float width;
		public float height;
		public float left;
		public float top;
		
		public iGUIPositionAndSizeAction():base()
		{
		}
		
		public override void act(iGUIElement caller)
		{
			foreach(iGUIElement target in targets) {
				target.positionAndSize.width = width;
				target.positionAndSize.height = height;
				target.positionAndSize.x = left;
				target.positionAndSize.y = top;
				// Recomputes the drawn rect from the values just written.
				target.refreshRect();
			}
		}
	}
}
