/*
 * Quits the running application when the action is triggered.
 */
using UnityEngine;
using iGUI;

namespace iGUI {
	public class iGUIQuitAction:iGUIAction {
		
		public iGUIQuitAction():base()
		{
		}
		
		public override void act(iGUIElement caller)
		{
			Application.Quit();
		}
	}
}
