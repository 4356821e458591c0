/*
 * Ends a disable animation: each target is disabled unless an enable animation runs, and its
 * disable flag is always cleared.
 */
using UnityEngine;

namespace iGUI
{
    public class iGUIDisableCompletedAction : iGUIAction
    {
        public override void act(iGUIElement caller)
        {
            foreach (iGUIElement te in targets)
            {
                if (!te.isEnableAnimRunning)
                    te.enabled  = false;

                te.isDisableAnimRunning = false;
            }
        }
    }
}
