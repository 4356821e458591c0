/// Human-readable name: Int Horizontal Slider
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
    /// <summary>
    /// Int Horizontal Slider.
    /// (Inherited from <see cref="iGUIElement"/>)
    /// </summary>
    public class iGUIIntHorizontalSlider : iGUIElement
    {
        #region Public Variables
        /// <summary>
        /// Committed value. The draw loop updates it from the slider, either on every frame the
        /// rounded thumb position changes or only when a drag ends.
        /// </summary>
        public int value = 0;

        /// <summary>
        /// When true, dragging only updates newValue, and value plus the ValueChange notifications
        /// change only when the drag is released.
        /// </summary>
        public bool changeValueOnDragEnd = false;

        /// <summary>
        /// The time to display the current value on the tooltip, after releasing the hold of the slider.
        /// Default value is 0.5f.
        /// </summary>
        public float valueTipDuration = 0.5f;

        /// <summary>
        /// Value is from 0 to 1. If this value is > 1, it will use that as the absolute label width in pixels.
        /// Default value is 0.4f.
        /// </summary>
        public float labelWidth = 0.4f;

        /// <summary>
        /// If set to <c>true</c> read only.
        /// Default value is false.
        /// </summary>
        public bool readOnly = false;

        /// <summary>
        /// Range passed to GUI.HorizontalSlider. The thumb's float output lies between these and is
        /// rounded to an int.
        /// </summary>
        public int min = 0;
        public int max = 20;

        /// <summary>
        /// When set, the rounded value is clamped to allowedMin..allowedMax even though the track
        /// spans min..max. For example, with 0..20 and allowed 5..15, dragging to 18 gives 15, and
        /// the thumb is redrawn at 15 on the next frame.
        /// </summary>
        public bool restrictValue = false;
        public int allowedMin = 0;
        public int allowedMax = 20;

        /// <summary>
        /// Fractions of the element's rect height, applied as font sizes only when the root has
        /// dynamicFontResizing on.
        /// </summary>
        public float labelDynamicFontSize = 0;
        public float tipDynamicFontSize = 0;

        /// <summary>
        /// Rounded and clamped value from the latest draw. It runs ahead of value while a drag is
        /// pending with changeValueOnDragEnd.
        /// </summary>
        public int newValue { get { return m_newValue; } }

        public GUIStyle sliderStyle, thumbStyle, labelStyle, tipStyle;

        #endregion

        #region Internal Variables
        /// <summary>
        /// Filled by afterInit by splitting rect into a label part on the left and a slider part on
        /// the right.
        /// </summary>
        private bool hasLabel = false;
        private Rect labelRect;
        private Rect sliderRect;

        /// <summary>
        /// Raw float returned by the slider this frame. lastFloatValue only mirrors it.
        /// </summary>
        private float newFloatValue = 0;
        private float lastFloatValue = 0;

        private int m_newValue = 0;
        /// <summary>
        /// Position fed to the slider each frame. Comparing it with m_newValue shows whether the
        /// thumb moved since the last frame, which triggers the value tip.
        /// </summary>
        private int sliderValue;
        /// <summary>
        /// Realtime deadline until which the tooltip keeps being drawn.
        /// </summary>
        private float tipTimer = 0;
        /// <summary>
        /// True between a press inside the slider area and its release or touch end.
        /// </summary>
        private bool isPicked = false;

        /// <summary>
        /// Reused for the default tip text so no new GUIContent is built per frame.
        /// </summary>
        private GUIContent tipContent = new GUIContent();
        #endregion

        #region Events as Delegates or String Commands
        public iGUIAction[] onDragStart = new iGUIAction[0];
        public iGUIAction[] onDragEnd = new iGUIAction[0];
        public iGUIAction[] onValueChange = new iGUIAction[0];

        [NonSerialized, HideInInspector]
        public iGUIEventCallback dragStartCallback = null, dragEndCallback = null, valueChangeCallback = null;

        public iGUICustomContent customTipCallback = null;
        #endregion

        /// <summary>
        /// Lets the base fill the shared eventNames list, then appends the three slider events and
        /// returns that same list.
        /// </summary>
        public override List<string> getEventNames()
        {
            base.getEventNames();
            eventNames.Add("DragStart");
            eventNames.Add("DragEnd");
            eventNames.Add("ValueChange");
            return eventNames;
        }

        /// <summary>
        /// Stores the width, then refreshes the rect, which also reapplies the dynamic font sizes.
        /// </summary>
        public void setLabelWidth(float labelWidth)
        {
            this.labelWidth = labelWidth;
            refreshRect();
        }

        #region Main Functions
        public override void onCreate()
        {
            base.onCreate();

            sliderStyle = iGUIElement.getCopyStyle(sliderStyle, "horizontalSlider");
            thumbStyle = iGUIElement.getCopyStyle(thumbStyle, "horizontalSliderThumb");
            labelStyle = iGUIElement.getCopyStyle(labelStyle, "label");
            tipStyle = iGUIElement.getCopyStyle(tipStyle, "SliderTip", "Box");

            // An element left at 0.5 for every positionAndSize field gets full width and height,
            // keeping its x and y.
            if (Mathf.Approximately(positionAndSize.x, 0.5f) &&
                Mathf.Approximately(positionAndSize.y, 0.5f) &&
                Mathf.Approximately(positionAndSize.width, 0.5f) &&
                Mathf.Approximately(positionAndSize.height, 0.5f))
            {
                positionAndSize.width = 1;
                positionAndSize.height = 1;
            }
        }

        public override void refreshStyle()
        {
            // A fixed height in the slider style overrides the element's own height.
            if (sliderStyle != null && sliderStyle.fixedHeight > 0)
                positionAndSize.height = sliderStyle.fixedHeight;

            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }

        public override void refreshRect()
        {
            base.refreshRect();

            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }

        protected override void afterInit()
        {
            // Values up to 1 are a fraction of the rect width, and larger ones are pixels. Width
            // 300 at 0.4 gives a 120 px label and a 180 px slider starting 120 px right. A value
            // of exactly 1 gives the label the full width and the slider none.
            if (labelWidth > 0)
            {
                hasLabel = true;
                labelRect = rect;
                sliderRect = rect;

                float width = labelWidth;
                if (labelWidth <= 1)
                {
                    width = rect.width * labelWidth;
                }

                // Truncated so the label and slider split on whole pixels.
                int newWidth = (int)width;
                labelRect.width = newWidth;
                // Centers a label of iGUIRoot.labelHeight on the row. A 20 px row with a 30 px
                // label height moves the label up 5 px.
                labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
                labelRect.height = iGUIRoot.labelHeight;

                sliderRect.width -= newWidth;
                sliderRect.x += newWidth;
            }
            else { hasLabel = false; sliderRect = rect; labelRect = new Rect(); }

            initActions(onDragStart);
            initActions(onDragEnd);
            initActions(onValueChange);

            // Syncing the thumb to value means the first draw sees no movement and shows no tip.
            sliderValue = value;
        }

        /// <summary>
        /// Set the value. The action <see cref="onValueChange"/> and its event string <c>"ValueChange"</c> will be triggered.
        /// </summary>
        public void setValue(int value)
        {
            // Every cached copy is set to the same number, so the next draw sees no drag change
            // and shows no tip. Passing the current value does nothing and fires no events. No
            // clamping to min, max or the allowed range is done.
            if (this.value != value)
            {
                this.value = value;
                this.m_newValue = value;
                newFloatValue = value;
                sliderValue = value;
                lastFloatValue = value;

                executeEvent("ValueChange");
                if (valueChangeCallback != null)
                    valueChangeCallback(this);
                executeActions(onValueChange);
            }
        }

        /// <summary>
        /// Set the value without triggering any events.
        /// </summary>
        public void setValueSilent(int value)
        {
            // Same syncing as setValue, with no event, callback or action.
            if (this.value != value)
            {
                this.value = value;
                this.m_newValue = value;
                newFloatValue = value;
                sliderValue = value;
                lastFloatValue = value;
            }
        }
        #endregion

        public override void updatePosition(Vector2 newPosition)
        {
            // The base applies the position itself. selfCalling true then shifts only the label
            // and slider rects by animPositionDiff, without running the base shift a second time.
            base.updatePosition(newPosition);
            updatePositionDiff(animPositionDiff, true);
        }

        public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
        {
            if (!selfCalling)
                base.updatePositionDiff(animPositionDiff);

            // The label and slider rects are separate copies taken from rect, so they must be
            // moved alongside the element.
            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;
            sliderRect.x += animPositionDiff.x;
            sliderRect.y += animPositionDiff.y;
        }

        internal override void draw()
        {
            beforeDraw();

            Rect absSliderRect;

            //When not picked, not read-only and the mouse hovers the slider area, then allow it to be picked.
            if (!isPicked && !readOnly)
            {
                // On touch, a drag starts only in the Began phase inside the slider part. The
                // element is recorded as the root's dragged element so other touch sliders ignore
                // input.
                if (iGUIRoot.hasTouch &&
                    iGUIRoot.touch.phase == TouchPhase.Began)
                {
                    absSliderRect = getAbsoluteSliderRect();
                    if (absSliderRect.Contains(iGUIRoot.mousePositionGUI2D))
                    {
                        iGUIRoot._draggedElement = this;

                        isPicked = true;

                        executeEvent("DragStart");
                        if (dragStartCallback != null)
                            dragStartCallback(this);

                        executeActions(onDragStart);
                    }
                }

                // A mouse drag starts on a left or right button press inside the slider part,
                // excluding the label.
                if (!isPicked &&
                    (Input.GetMouseButtonDown(0) ||
                     Input.GetMouseButtonDown(1)))
                {
                    if (getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
                    {
                        isPicked = true;

                        executeEvent("DragStart");
                        if (dragStartCallback != null)
                            dragStartCallback(this);

                        executeActions(onDragStart);
                    }
                }
            }

            if (hasLabel)
                GUI.Label(labelRect, label, labelStyle);

            // The slider is drawn even when read-only, positioned from sliderValue rather than
            // value.
            newFloatValue = GUI.HorizontalSlider(sliderRect, sliderValue, min, max, sliderStyle, thumbStyle);

            // Read-only sliders and touch sliders not being dragged still draw the label, track
            // and any running tip, but skip value handling.
            if (readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this))
            {
                if (iGUIRoot.realtimeSinceStartup < tipTimer)
                    root.drawTooltip();
                base.draw();
                return;
            }

            // For example, a thumb at 7.4 becomes 7.
            m_newValue = Mathf.RoundToInt(newFloatValue);

            if (restrictValue)
            {
                if (m_newValue < allowedMin)
                    m_newValue = allowedMin;

                if (m_newValue > allowedMax)
                    m_newValue = allowedMax;
            }

            if (iGUIRoot.realtimeSinceStartup < tipTimer)
                root.drawTooltip();

            if (lastFloatValue != newFloatValue)
                lastFloatValue = newFloatValue;


            //Check to see if the mouse left button is released (after isPicked).
            if (isPicked)
            {
                // With && binding tighter than ||, a release is either a touch that ended or was
                // canceled, or a touch player frame with no touch at all.
                if (iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled) ||
                    iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)
                {
                    iGUIRoot._draggedElement = null;
                    isPicked = false;

                    executeEvent("DragEnd");
                    if (dragEndCallback != null)
                        dragEndCallback(this);

                    executeActions(onDragEnd);

                    // Deferred commit of the dragged value. Outside play mode the value is stored,
                    // but events and the rest of draw are skipped.
                    if (changeValueOnDragEnd && m_newValue != value)
                    {
                        value = m_newValue;
                        if (!Application.isPlaying)
                            return;

                        executeEvent("ValueChange");
                        if (valueChangeCallback != null)
                            valueChangeCallback(this);

                        executeActions(onValueChange);
                    }
                }
                else if (Input.GetMouseButtonUp(0) ||
                         Input.GetMouseButtonUp(1))
                {
                    isPicked = false;

                    executeEvent("DragEnd");
                    if (dragEndCallback != null)
                        dragEndCallback(this);

                    executeActions(onDragEnd);

                    if (changeValueOnDragEnd && m_newValue != value)
                    {
                        value = m_newValue;
                        if (!Application.isPlaying)
                            return;

                        executeEvent("ValueChange");
                        if (valueChangeCallback != null)
                            valueChangeCallback(this);

                        executeActions(onValueChange);
                    }
                }
            }

            base.draw();

            // Continuous mode commits each frame the rounded value differs. Outside play mode the
            // notifications are skipped.
            if (m_newValue != value && !changeValueOnDragEnd)
            {
                value = m_newValue;
                if (!Application.isPlaying)
                    return;

                executeEvent("ValueChange");
                if (valueChangeCallback != null)
                    valueChangeCallback(this);

                executeActions(onValueChange);
            }

            // A tip appears while the thumb moves. Its text is the integer or the custom
            // callback's content, placed at the bottom at the element's vertical center, and each
            // move extends the timer by valueTipDuration.
            if (sliderValue != m_newValue &&
                valueTipDuration > 0)
            {
                if (customTipCallback == null)
                {
                    tipContent.text = m_newValue.ToString();
                    root.prepareTooltipFixedBottom(tipContent, getRectCenter(getAbsoluteRectNonScaled()).y);
                }
                else
                    root.prepareTooltipFixedBottom(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled()).y);

                tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
            }
            // Feeding the rounded, clamped value back snaps the thumb to whole allowed steps on
            // the next frame.
            sliderValue = m_newValue;
        }

        /// <summary>
        /// Both fractions are stored even when not applied. With dynamic resizing, a 40 px tall
        /// rect at 0.5 gives size 20. Otherwise, on touch devices where isUnityVersionOver4_0_1 is
        /// below 1, both font sizes are reset to 0.
        /// </summary>
        public void setDynamicFontSize(float labelFontSize, float tipFontSize)
        {
            labelDynamicFontSize = labelFontSize;
            tipDynamicFontSize = tipFontSize;
            if (root.dynamicFontResizing)
            {
                labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
                tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
            }
            else if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
            {
                tipStyle.fontSize = 0;
                labelStyle.fontSize = 0;
            }
        }

        /// <summary>
        /// Hit-test area for starting a drag. The absolute rect is shifted past the label, scaled
        /// by dpiScale, so a 120 px label at scale 2 skips 240 px.
        /// </summary>
        private Rect getAbsoluteSliderRect()
        {
            Rect absoluteRect = getAbsoluteRect();
            absoluteRect.x += labelRect.width * root.dpiScale;
            absoluteRect.width -= labelRect.width * root.dpiScale;
            return absoluteRect;
        }
    }
}
