using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
/// <summary>
/// Vertical integer slider control element class.
/// </summary>
public class iGUIIntVerticalSlider : iGUIElement {

	/// <summary>
	/// The value of the integer slider.
	/// </summary>
	public int value;

	/// <summary>
	/// Gets the new integer value.
	/// </summary>
	/// <value>The new value.</value>
	public int newValue
	{
		get
		{
			return m_newValue;
		}
	}

	/// <summary>
	/// The slider style.
	/// </summary>
	public GUIStyle sliderStyle;

	/// <summary>
	/// The thumb style.
	/// </summary>
	public GUIStyle thumbStyle;
	
	/// <summary>
	/// The label style.
	/// </summary>
	public GUIStyle labelStyle;

	/// <summary>
	/// The tip label style.
	/// </summary>
	public GUIStyle tipStyle;

	/// <summary>
	/// Height of the label above the slider.
	/// </summary>
	/// <remarks>
	/// If the value is 1f or lower, the height is calculated as a percentage of the control's height. Otherwise it is used as pixels.
	/// </remarks>
	public float labelHeight = 25;

	/// <summary>
	/// Rect calculated for label.
	/// </summary>
	private Rect labelRect;

	/// <summary>
	/// Rect calculated for slider.
	/// </summary>
	private Rect sliderRect;

	/// <summary>
	/// If set to true, control will be read-only.
	/// </summary>
	public bool readOnly = false;

	/// <summary>
	/// On drag start actions to execute.
	/// </summary>
	public iGUIAction[] onDragStart = new iGUIAction[]{};

	/// <summary>
	/// On drag end actions to execute.
	/// </summary>
	public iGUIAction[] onDragEnd = new iGUIAction[]{};
	
	/// <summary>
	/// On value change actions to execute.
	/// </summary>
	public iGUIAction[] onValueChange = new iGUIAction[]{};
	
	/// <summary>
	/// Drag start custom event callback.
	/// </summary>
	[NonSerialized] [HideInInspector]
	public iGUIEventCallback dragStartCallback = null;

	/// <summary>
	/// Drag end custom event callback.
	/// </summary>
	[NonSerialized] [HideInInspector]
	public iGUIEventCallback dragEndCallback = null;

	/// <summary>
	/// Value change custom event callback.
	/// </summary>
	[NonSerialized] [HideInInspector]
	public iGUIEventCallback valueChangeCallback = null;

	/// <summary>
	/// Override value to new value only when we stop dragging.
	/// </summary>
	public bool changeValueOnDragEnd = false;

	/// <summary>
	/// Duration of tooltip after we drag the slider to new integer value.
	/// </summary>
	public float valueTipDuration = 0.5f;

	/// <summary>
	/// Minimum value that slider can use.
	/// </summary>
	public int min = 0;

	/// <summary>
	/// Maximum value that slider can use.
	/// </summary>
	public int max = 20;

	/// <summary>
	/// Should allowed values are checked.
	/// </summary>
	public bool restrictValue = false;

	/// <summary>
	/// Minimum allowed value that a slider can use.
	/// </summary>
	public int allowedMin = 0;

	/// <summary>
	/// Maximum allowed value that a slider can use.
	/// </summary>
	public int allowedMax = 20;
	
	/// <summary>
	/// The current integer value.
	/// </summary>
	private int m_newValue;

	/// <summary>
	/// The float version of slider's current integer value. For use with Unity's slider function.
	/// </summary>
	private float newFloatValue = 0f;

	/// <summary>
	/// The last saved float value of the slider.
	/// </summary>
	private float lastFloatValue = 0f;
	
	/// <summary>
	/// The integer value of the slider.
	/// </summary>
	private int sliderValue;

	/// <summary>
	/// The tip content cached allocations.
	/// </summary>
	private GUIContent tipContent = new GUIContent();

	/// <summary>
	/// Time until which the value tooltip is shown.
	/// </summary>
	private float tipTimer;

	/// <summary>
	/// Does the control have a label style.
	/// </summary>
	private bool hasLabel = false;
	
	/// <summary>
	/// Is control picked with mouse.
	/// </summary>
	private bool isPicked = false;

	/// <summary>
	/// Custom content to display when clicking the control.
	/// </summary>
	public iGUICustomContent customTipCallback = null;

	/// <summary>
	/// The label font dynamic font size scale.
	/// </summary>
	public float labelDynamicFontSize = 0;
	
	/// <summary>
	/// The tip font dynamic font size scale.
	/// </summary>
	public float tipDynamicFontSize = 0;
				
	/// <summary>
	/// Gets the event names that's going to be used in GUIElement inspector.
	/// </summary>
	public override System.Collections.Generic.List<string> getEventNames()
	{
		base.getEventNames();
		eventNames.Add("DragStart");
		eventNames.Add("DragEnd");
		eventNames.Add("ValueChange");
		return eventNames;
	}

	/// <summary>
	/// Called when control is loaded.
	/// </summary>
	public override void onCreate()
	{
		base.onCreate();
		sliderStyle = getCopyStyle(sliderStyle, "verticalSlider");
		thumbStyle = getCopyStyle(thumbStyle, "verticalSliderThumb");
		labelStyle = getCopyStyle(labelStyle, "label");
		labelStyle.clipping = TextClipping.Overflow;
		labelStyle.alignment = TextAnchor.UpperCenter;
		tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");
		if(Mathf.Approximately(positionAndSize.x, 0.5f)
		&& Mathf.Approximately(positionAndSize.y, 0.5f)
		&& Mathf.Approximately(positionAndSize.width, 0.5f)
		&& Mathf.Approximately(positionAndSize.height, 0.5f))
		{
			// It's first time
			positionAndSize.width = 1;
			positionAndSize.height = 1;
		}
	}

	/// <summary>
	/// Non-event version of setValue function.
	/// </summary>
	public void setValueSilent(int value)
	{
		if(this.value != value)
		{
			this.value = value;
			m_newValue = value;
			newFloatValue = value;
			sliderValue = value;
			lastFloatValue = value;
		}
	}

	/// <summary>
	/// Force control to set new value and triggers other controls.
	/// </summary>
	public void setValue(int value)
	{
		if(this.value != value)
		{
			this.value = value;
			m_newValue = value;
			newFloatValue = value;
			sliderValue = value;
			lastFloatValue = value;
			executeEvent("ValueChange");
			if(valueChangeCallback != null)
			{
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
	}

	/// <summary>
	/// Updates the style's if control is dynamically resizing font on screen dpi change.
	/// </summary>
	public override void refreshStyle()
	{
		if(sliderStyle != null && sliderStyle.fixedWidth > 0)
		{
			positionAndSize.width = sliderStyle.fixedWidth;
		}
		setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
	}
	
	/// <summary>
	/// Called every mouse or input event.
	/// </summary>
	internal override void draw()
	{
		beforeDraw(); // Executes iGUIElement bootstrap things
		
		if(!isPicked && !readOnly)
		{	
			if(iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began)
			{
				Rect absSliderRect = getAbsoluteSliderRect();
				if(absSliderRect.Contains(iGUIRoot.mousePositionGUI2D))
				{
					iGUIRoot._draggedElement = this;
					isPicked = true;
					executeEvent("DragStart");
					if(dragStartCallback != null)
					{
						dragStartCallback(this);
					}
					executeActions(onDragStart);
				}
			}
			if(!isPicked && (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)))
			{
				Rect absSliderRect = getAbsoluteSliderRect();
				if(absSliderRect.Contains(iGUIRoot.mousePositionGUI2D))
				{
					isPicked = true;
					executeEvent("DragStart");
					if(dragStartCallback != null)
					{
						dragStartCallback(this);
					}
					executeActions(onDragStart);
				}
			}
		}
		
		if(hasLabel)
			GUI.Label(labelRect, label, labelStyle);
		// Unity's vertical slider takes top value before bottom value, so passing max then min
		// puts max at the top of the track.
		newFloatValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);
		// Read-only controls, and on touch devices any control other than the dragged one, still
		// draw the slider but skip rounding, clamping and events, so the drawn value snaps back to
		// sliderValue next pass.
		if(readOnly || ( (iGUIRoot.hasTouch) && (iGUIRoot._draggedElement != this) ) ){
            if (iGUIRoot.realtimeSinceStartup < tipTimer)
            {
                root.drawTooltip();
            }
			base.draw();
			return;
		}
		
		// The float slider position is rounded to the nearest integer, e.g. 7.4 becomes 7 and 7.6
		// becomes 8, so the thumb jumps between whole steps.
		m_newValue = Mathf.RoundToInt(newFloatValue);
		// The allowed range clamps inside min..max; with min 0, max 20, allowedMin 5 and
		// allowedMax 15, dragging to 18 gives 15.
		if(restrictValue)
		{
			if(m_newValue < allowedMin)
				m_newValue = allowedMin;
			if(m_newValue > allowedMax)
				m_newValue = allowedMax;
		}
		// Feeding the rounded value back makes the next slider call start from a whole number, so
		// the thumb never rests between steps.
		sliderValue = m_newValue;
		
		if(iGUIRoot.realtimeSinceStartup < tipTimer)
			root.drawTooltip();
		
		if(lastFloatValue != newFloatValue)
		{
			lastFloatValue = newFloatValue;
		}
		
		if(isPicked)
		{
			// A touch that ends or is cancelled releases the drag; on a touch player with no touch
			// present the drag is also released, because no mouse-up arrives there.
			if( (iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled))
			  ||(iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch) )
			{
				iGUIRoot._draggedElement = null;
				isPicked = false;
				executeEvent("DragEnd");
				if(dragEndCallback != null)
				{
					dragEndCallback(this);
				}
				executeActions(onDragEnd);
                if (changeValueOnDragEnd && m_newValue != value)
                {
                    value = m_newValue;
                    // Outside play mode the value is stored but no events or actions run.
                    if (!Application.isPlaying)
                        return;
                    executeEvent("ValueChange");
                    if (valueChangeCallback != null)
                    {
                        valueChangeCallback(this);
                    }
                    executeActions(onValueChange);
                }
			}
			else if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
			{
				isPicked = false;
				executeEvent("DragEnd");
				if(dragEndCallback != null)
				{
					dragEndCallback(this);
				}
				executeActions(onDragEnd);
                if (changeValueOnDragEnd && m_newValue != value)
                {
                    value = m_newValue;
                    if (!Application.isPlaying)
                        return;
                    executeEvent("ValueChange");
                    if (valueChangeCallback != null)
                    {
                        valueChangeCallback(this);
                    }
                    executeActions(onValueChange);
                }
			}
		}
		
		base.draw();
		// In immediate mode value follows every step of the drag; with changeValueOnDragEnd set,
		// value is only written when the drag ends, yet the tooltip still shows each new step.
		if (m_newValue != value)
		{
			if(!changeValueOnDragEnd)
			{
				value = m_newValue;
				if (!Application.isPlaying)
					return;
				executeEvent("ValueChange");
				if(valueChangeCallback != null)
				{
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}
			if (valueTipDuration > 0f)
			{
				if(customTipCallback == null)
				{
					tipContent.text = m_newValue.ToString();
					root.prepareTooltipFixedLeft(tipContent, getRectCenter(getAbsoluteRectNonScaled()).x);
				}
				else
				{
					root.prepareTooltipFixedLeft(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled()).x);
				}
				// The tooltip stays up for valueTipDuration seconds after the last step change; a
				// duration of 0 or less shows no tooltip.
				tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
			}
		}
	}
	
	/// <summary>
	/// Called when control is initiated.
	/// </summary>
	protected override void afterInit()
	{
		if(labelHeight > 0)
		{
			hasLabel = true;
			labelRect = rect;
			sliderRect = rect;
			float rectHeight = labelHeight;
			// A labelHeight of 1 or less is a fraction of the control height: 0.2 on a 200 px rect
			// gives a 40 px label and a 160 px slider below it.
			if(labelHeight <= 1f) // Used as a percentage
			{
				rectHeight = rect.height * labelHeight;
			}
	        // The label height is truncated to whole pixels so label and slider rects meet without
	        // a fractional gap.
	        int rHeight = (int) rectHeight;
            labelRect.height = rHeight;
            sliderRect.height -= rHeight;
			sliderRect.y += rHeight;
			labelRect.y += 4;
		}
		else
		{
			hasLabel = false;
			sliderRect = rect;
			labelRect = new Rect();
		}
		initActions(onDragStart);
		initActions(onDragEnd);
		initActions(onValueChange);
		// Starts the slider from the serialized value so the first draw does not report a change.
		sliderValue = value;
	}
	
	/// <summary>
	/// Updates the dynamic font sizes on screen resolution changes.
	/// </summary>
	public void setDynamicFontSize(float labelFontSize, float tipFontSize)
	{
		labelDynamicFontSize = labelFontSize;
		tipDynamicFontSize = tipFontSize;

		// With dynamic resizing, font sizes scale with control height: 0.1 on a 300 px rect gives
		// size 30.
		if(root.dynamicFontResizing)
		{
			labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
		}
		else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
		{
			// A font size of 0 makes the style fall back to its font's default size.
			tipStyle.fontSize = 0;
			labelStyle.fontSize = 0;
		}
	}

	/// <summary>
	/// Called when control's position changed.
	/// </summary>
	public override void updatePosition(Vector2 newPosition)
	{
		base.updatePosition(newPosition);
		updatePositionDiff(animPositionDiff, true);
	}

	/// <summary>
	/// Called when control's position difference changed.
	/// </summary>
	public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
	{
        // THIS IS A TRICK TO AVOID UPDATE TWICE
        if (!selfCalling)
        {
            // When called from updatePosition the base shift has already been applied, so only the
            // label and slider rects are moved here.
            base.updatePositionDiff(animPositionDiff, false);
        }
		labelRect.x += animPositionDiff.x;
		labelRect.y += animPositionDiff.y;
		sliderRect.x += animPositionDiff.x;
		sliderRect.y += animPositionDiff.y;
	}
	
	/// <summary>
	/// Called when control's rect calculated.
	/// </summary>
	public override void refreshRect()
	{
		base.refreshRect();
		setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
	}

	/// <summary>
	/// Gets the absolute slider rect in screen space returned in pixels.
	/// </summary>
	private Rect getAbsoluteSliderRect()
	{
		Rect aRect = getAbsoluteRect();
		// The label height is scaled by dpiScale so the hit area lines up with the on-screen
		// slider, not the unscaled layout rect.
		aRect.y += (labelRect.height * root.dpiScale);
		aRect.height -= (labelRect.height * root.dpiScale);
		return aRect;
	}
}
}
