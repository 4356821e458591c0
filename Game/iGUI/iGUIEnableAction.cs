/*
 * Each act sets every target's enabled state to targetState; with toggle on, successive calls
 * alternate between enabling and disabling.
 */
using UnityEngine;
namespace iGUI
{
	public class iGUIEnableAction : iGUIAction
	{
		public bool toggle = false; 
		private bool targetState = true;
		public iGUIEnableAction ()
		{
		}

		public override void act (iGUIElement caller)
		{
			foreach(iGUIElement e in targets)
			{
				e.setEnabled(targetState);
			}
			
			if(toggle)
			{
				targetState = !targetState;
			}
		}
	}
}
