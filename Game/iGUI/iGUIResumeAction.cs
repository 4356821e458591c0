/*
 * Resumes normal game speed by restoring the global time scale to one.
 */
using UnityEngine;
using iGUI;

namespace iGUI {
	public class iGUIResumeAction:iGUIAction {
		
		public iGUIResumeAction():base()
		{
		}
		
		public override void act(iGUIElement caller)
		{
				Time.timeScale = 1f;
		}
	}
}
