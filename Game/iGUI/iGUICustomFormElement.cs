/*
 * Base for form elements that draw a label on the left and a field in the remaining width.
 * refreshRect splits the element rect into labelRect and fieldRect, and the position methods move
 * both rects along with the element. draw paints the label first, then the subclass's customDraw,
 * then the base drawing.
 */
using UnityEngine;

namespace iGUI
{
    /// <summary>
    /// A base class for all custom form elements (elements with spearate label and field)
    /// </summary>
    public class iGUICustomFormElement : iGUICustomElement
    {
        public GUIStyle     labelStyle;
        public float        labelWidth      = 0.4f;


        /// <summary>
        /// A rect for the label of the form element
        /// </summary>
        [HideInInspector]
        public Rect         labelRect;


        /// <summary>
        /// A rect for the field of the form element
        /// </summary>
        [HideInInspector]
        public Rect         fieldRect;

        private bool        hasLabel        = false;


        public override void onCreate()
        {
            base.onCreate();

            labelStyle  = iGUIElement.getCopyStyle(labelStyle, "label");
        }


        public void setLabelWidth(float labelWidth)
        {
            this.labelWidth = labelWidth;
            // Recomputes the rects at once so the new width shows on the next draw.
            refreshRect();
        }


        public override void updatePosition(Vector2 newPosition)
        {
            base.updatePosition(newPosition);

            // Passing true skips the base shift, since base.updatePosition has already moved the
            // element; only the label and field rects move here.
            updatePositionDiff(animPositionDiff, true);
        }


        public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
        {
            // When called from outside, the element itself is shifted first.
            if (!selfCalling)
                base.updatePositionDiff(animPositionDiff);

            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;

            fieldRect.x += animPositionDiff.x;
            fieldRect.y += animPositionDiff.y;
        }


        public override void refreshRect()
        {
            base.refreshRect();

            // A zero or negative width means no label, and the field takes the whole rect.
            if (labelWidth > 0)
            {
                hasLabel    = true;

                labelRect   = rect;
                fieldRect   = rect;

                float labelWidth2   = labelWidth;

                // Values up to 1 are a fraction of the width and larger ones are pixels: 0.4 on a
                // 200-wide rect gives 80, while 150 stays 150.
                if (labelWidth <= 1)
                    labelWidth2     = rect.width * labelWidth;

                // Rounding to whole pixels keeps label width plus field width equal to the rect
                // width.
                int labelWidth_int  = Mathf.RoundToInt(labelWidth2);

                labelRect.width     = labelWidth_int;

                fieldRect.width     -= labelWidth_int;
                fieldRect.x         += labelWidth_int;

                // Centres the fixed-height label on the rect: with rect height 30 and labelHeight
                // 20, y moves down by 5.
                labelRect.y         -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
                labelRect.height    = iGUIRoot.labelHeight;
            }

            else
            {
                hasLabel    = false;
                fieldRect   = rect;
            }
        }


        internal override void draw()
        {
            beforeDraw();

            // hasLabel is set only by refreshRect, so no label is drawn before the first refresh.
            if (hasLabel)
                GUI.Label(labelRect, label, labelStyle);

            customDraw();
            baseDraw();
        }
    }
}
