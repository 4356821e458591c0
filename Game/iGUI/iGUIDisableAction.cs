/*
 * Disables all targets; with toggle set, the state flips after each call, so later calls alternate
 * enabling and disabling.
 */
using UnityEngine;

namespace iGUI
{
    public class iGUIDisableAction : iGUIAction
    {
        public bool     toggle      = false;

        private bool    targetState = false;


        public override void act(iGUIElement caller)
        {
            foreach (iGUIElement te in targets)
                te.setEnabled(targetState);

            if (toggle)
                targetState = !targetState;
        }
    }
}
