using UnityEngine;

namespace iGUI
{
    public class iGUICustomElement : iGUIElement
    {
        internal override void draw()
        {
            // Call before draw
            beforeDraw();

            // will be called by the child classes
            customDraw();

            // Call basic draw
            base.draw();
        }


        /// <summary>
        /// Lets subclasses reach iGUIElement.draw directly, bypassing their own draw override.
        /// </summary>
        internal void baseDraw()
        {
            base.draw();
        }


        /// <summary>
        /// Implement the draw logic here
        /// </summary>
        protected virtual void customDraw()
        {
        }
    }
}
