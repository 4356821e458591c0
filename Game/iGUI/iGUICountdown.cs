/*
 * Counts a number down in the loading indicator's label and fires completion handlers once the
 * value drops below zero. Each repaint while isRotate is set subtracts rotationSpeed times the
 * frame delta from value and shows the whole number one above it. Once value is negative, draw
 * disables the element, raises the Complete event, calls completeCallback and runs the onComplete
 * actions instead of drawing. startCountdown resets the value and re-enables the element.
 */
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
    public class iGUICountdown : iGUILoadingIndicator
    {
        /// <summary>
        /// Whole number shown in the label, always derived from value.
        /// </summary>
        private int     intValue;
        private float   diff;

        public float  value        = 9;

        public iGUIAction[] onComplete = new iGUIAction[0];


        /// <summary>
        /// A callback function that is executed on Complete event
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback        completeCallback        = null;


        public override void onCreate()
        {
            base.onCreate();

            intValue        = (int) value;
            label.text      = intValue.ToString();
        }


        public override List<string> getEventNames()
        {
            base.getEventNames();

            eventNames.Add("Complete");

            return eventNames;
        }


        protected override void afterInit()
        {
            base.afterInit();

            initActions(onComplete);
        }


        protected override void generateLabelStyle()
        {
            labelStyle.alignment        = TextAnchor.MiddleCenter;
            labelStyle.clipping         = TextClipping.Overflow;

            float rectValueHeight   = iGUIElement.inputValueToRectValue(
                                                             containerRect.height,
                                                             positionAndSize.height
                                                            );

            // On non-touch devices the text fills 70% of the height, so a height of 100 gives font
            // size 70.
            if (!iGUIRoot.isTouchDevice)
                labelStyle.fontSize         = Mathf.RoundToInt(rectValueHeight * 0.7f);

            else
                labelStyle.fontSize         = Mathf.RoundToInt(rectValueHeight * dynamicFontSize);
        }


        internal override void draw()
        {
            if (isRotate && Event.current.type == EventType.Repaint)
            {
                // With rotationSpeed 1 the value drops by one per second of frame time.
                diff    = rotationSpeed * root.deltaTime;

                value -= diff;

                // Adding 1 before truncating shows 9 for 8.3 and 1 for 0.2, so 0 appears only
                // after value has passed below zero.
                intValue    = (int) (value + 1);

                label.text  = intValue.ToString();
            }

            // Checked on every GUI event, not only repaints, so completion fires on the first
            // event after value goes negative.
            if (value < 0)
            {
                setEnabled(false);

                executeEvent("Complete");

                // Execute callback method
                if (completeCallback != null)
                    completeCallback(this);

                executeActions(onComplete);

                return;
            }

            base.draw();
        }


        public void startCountdown(int startValue)
        {
            value       = startValue;
            // The label text changes only on the next repaint while isRotate is set.
            setEnabled(true);
        }
    }
}
