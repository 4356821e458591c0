using UnityEngine;

namespace iGUI
{
    /// <summary>
    /// Splits draw and refreshRect into hook points so subclasses can run code around their items
    /// without overriding the whole sequence.
    /// </summary>
    public class iGUICustomContainer : iGUIContainer
    {   
        internal override void draw()
        {
            // Call before draw
            beforeDraw();

            // Call before draw of any of the items
            beforeDrawItems();

            // draw the items
            drawItems();

            // Call after draw of any of the items
            afterDrawItems();

            // call the basic draw methods
            baseDraw();
        }


        /// <summary>
        /// Called before the draw of the items
        /// </summary>
        protected virtual void beforeDrawItems()
        {
        }


        /// <summary>
        /// Called after the draw of the items
        /// </summary>
        protected virtual void afterDrawItems()
        {
        }


        public override void refreshRect()
        {
            rect        = generateRect(containerRect, positionAndSize);
            m_center    = iGUIElement.getRectCenter(rect);

            // Items must be fetched before they are initialised; the before/after hooks rely on
            // this order.
            fetchItems(ignoreDisabledElements);

            beforeInitItems();

            initItems();

            // afterInit runs after the items have their rects, so it can read them.
            afterInit();

            afterInitItems();
        }


        /// <summary>
        /// Called before the generation of the rect/shape of the items
        /// </summary>
        protected virtual void beforeInitItems()
        {
        }


        /// <summary>
        /// Called after the generation of the rect/shape of the items
        /// </summary>
        protected virtual void afterInitItems()
        {
        }
    }
}
