/*
 * Pauses the game by setting the global time scale to zero.
 */
using UnityEngine;
using iGUI;

namespace iGUI {
	public class iGUIPauseAction:iGUIAction {
		
		public iGUIPauseAction():base()
		{
		}
		
		public override void act(iGUIElement caller)
		{
			Time.timeScale = 0f;
		}
	}
}
