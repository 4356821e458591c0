/*
 * Each act clears isEnableAnimRunning on every target, marking its enable animation as finished.
 */
using UnityEngine;
namespace iGUI
{
	public class iGUIEnableCompletedAction : iGUIAction
	{
		public iGUIEnableCompletedAction ()
		{
		}
		public override void act (iGUIElement caller)
		{
			foreach(iGUIElement e in targets)
			{
				e.isEnableAnimRunning = false;
			}
		}
	}
}
