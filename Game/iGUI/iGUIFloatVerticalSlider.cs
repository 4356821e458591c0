/*
 * A vertical float slider with an optional label above it, handled each frame by draw. A press
 * inside the area below the label starts a drag, and GUI.VerticalSlider gives the thumb position.
 * The result is clamped to the allowed range, stored in value and announced through the
 * ValueChange event, valueChangeCallback and onValueChange, live or on release. afterInit splits
 * rect into labelRect and sliderRect, and updatePositionDiff keeps them moving with the element.
 */
using UnityEngine;
namespace iGUI
{
	public class iGUIFloatVerticalSlider : iGUIElement
	{
		/// <summary>
		/// The committed value; draw overwrites it from the thumb, and restrictValue clamps it
		/// silently.
		/// </summary>
		public float value;
		
		/// <summary>
		/// Initial style definitions
		/// </summary>
		public GUIStyle 	sliderStyle;
		public GUIStyle 	thumbStyle;
		public GUIStyle 	labelStyle;
		public GUIStyle 	tipStyle;
		
		/// <summary>
		/// Initial values
		/// </summary>
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback dragStartCallback = null;
		
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback dragEndCallback = null;
		
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;
		
		public iGUIAction[] onDragStart = new iGUIAction[0];
		public iGUIAction[] onDragEnd = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];
		
		public bool changeValueOnDragEnd = false; // Default: false
		public string valueTipFormat = "0.00"; // Default: "0.00"
		public float valueTipDuration = 0.5f; // Default: 0.5f
		/// <summary>
		/// Values up to 1 are a fraction of rect.height, larger values are pixels, and 0 or less
		/// removes the label.
		/// </summary>
		public float labelHeight = 25f; // Default: 25
		
		// interface variables
		float dragStartValue;
		Rect labelRect;
		Rect sliderRect;
		
		/// <summary>
		/// Thumb output from the latest draw, or the value passed to setValue, read through
		/// newValue.
		/// </summary>
		float m_newValue;
		bool hasLabel = false;
		float sliderValue;
		public bool readOnly = false; // Default: false
		GUIContent tipContent = new GUIContent();
		float tipTimer;
		/// <summary>
		/// Set while a drag that began inside the slider area is in progress.
		/// </summary>
		bool isPicked;
		
		public float min = 0f; // Default: 0f
		public float max = 1f; // Default: 1f
		
		public bool restrictValue = false; // Default: false
		public float allowedMin = 0f;
		public float allowedMax = 1f;
		
		public float labelDynamicFontSize = 0f; // Default: 0f
		public float tipDynamicFontSize = 0f; // Default: 0f
		
		public iGUICustomContent customTipCallback = null;
		
		public float newValue { 
			get{
				return m_newValue;
			}
		}
		
		/// <summary>
		/// Appends this slider's three event names to the eventNames list the base call fills.
		/// </summary>
		public override System.Collections.Generic.List<string> getEventNames ()
		{
			base.getEventNames ();
			eventNames.Add("DragStart");
			eventNames.Add("DragEnd");			
			eventNames.Add("ValueChange");
			
			return eventNames;
		}
		
		public override void onCreate ()
		{
			base.onCreate();
			
			sliderStyle = getCopyStyle(sliderStyle, "verticalSlider");
			thumbStyle = getCopyStyle(thumbStyle, "verticalSliderThumb");
			labelStyle = getCopyStyle(labelStyle, "label");
			// Overflow clipping and top-centre alignment let a long label spill past its rect
			// instead of being cut off.
			labelStyle.clipping = TextClipping.Overflow;
			labelStyle.alignment = TextAnchor.UpperCenter;
			tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");
			
			// When every component is about 0.5, the size becomes 1 by 1 and the position is left
			// alone.
			if(Mathf.Approximately(positionAndSize.x, 0.5f)
				&& Mathf.Approximately(positionAndSize.y, 0.5f)
				&& Mathf.Approximately(positionAndSize.width, 0.5f)
				&& Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
		}
		
		public override void refreshStyle ()
		{			
			// A fixed-width slider style forces the element's width to match it.
			if(sliderStyle != null && sliderStyle.fixedWidth > 0)
			{
				positionAndSize.width = sliderStyle.fixedWidth;
			}
			
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		public override void refreshRect ()
		{
			base.refreshRect ();
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		protected override void afterInit ()
		{
			// Example: rect.height 200 and labelHeight 0.2 give a 40 px label and a slider at y+40
			// that is 160 tall. 25.7 is truncated to 25, not rounded.
			if(labelHeight > 0)
			{
				hasLabel = true;
				labelRect = rect;
				sliderRect = rect;
				
				float labelHeight2 = labelHeight; // relative height, if labelHeight<=1f
				if(labelHeight <= 1f)
				{
					labelHeight2 = rect.height*labelHeight;
				}
				
				int labelHeight3 = (int)(labelHeight2);
				labelRect.height = labelHeight3;
				
				sliderRect.height -= labelHeight3;
				sliderRect.y += labelHeight3;
				
				// Moves only the label text down 4 px; the hit area in getAbsoluteSliderRect uses
				// the label height, so it is unaffected.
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
			
			sliderValue = value;
		}
		
		/// <summary>
		/// An unchanged value fires nothing. A new one also updates m_newValue before the event,
		/// callback and actions run.
		/// </summary>
		public void setValue(float value)
		{
			if(this.value != value)
			{
				this.value = value;
				m_newValue = value;
				
				executeEvent("ValueChange");
				
				if(valueChangeCallback != null)
				{
					valueChangeCallback(this);
				}
				
				executeActions(onValueChange);
			}
		}
		
		/// <summary>
		/// Passing selfCalling true shifts only the cached label and slider rects, so the base diff
		/// is not applied twice.
		/// </summary>
		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			updatePositionDiff(animPositionDiff, true);
		}
		
		public override void updatePositionDiff (Vector2 animPositionDiff, bool selfCalling = false)
		{   
			if(selfCalling == false)
			{
				base.updatePositionDiff(animPositionDiff);
			}
			
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			
			sliderRect.x += animPositionDiff.x;
			sliderRect.y += animPositionDiff.y;
		}
		
		internal override void draw ()
		{
			beforeDraw ();
			
			if(isPicked == false && readOnly == false)
			{
				// A touch beginning in the slider area claims iGUIRoot._draggedElement; other
				// sliders then skip committing while touch is active.
				if(iGUIRoot.hasTouch
					&& iGUIRoot.touch.phase == TouchPhase.Began)
				{
					Rect globalRect = getAbsoluteSliderRect();
					
					if(globalRect.Contains(iGUIRoot.mousePositionGUI2D))
					{
						iGUIRoot._draggedElement = this;
						
						isPicked = true;
						
						dragStartValue = value;
						
						executeEvent("DragStart");
						
						if(dragStartCallback != null)
						{
							dragStartCallback(this);
						}
						
						executeActions(onDragStart);
					}
				}
				
				// isPicked guards against a second DragStart after the touch branch has already
				// picked this slider.
				if(isPicked == false && (Input.GetMouseButtonDown(0)||Input.GetMouseButtonDown(1)))
				{
					if(getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
					{					
						isPicked = true;
						
						dragStartValue = value;
						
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
			{				
				GUI.Label(labelRect, label, labelStyle);      
			}
			
			// for the sake of duplicated prefabs with different min/max values
			if(restrictValue)
			{
				if(value<allowedMin)
				{
					value = allowedMin;
				}
				if(value>allowedMax)
				{
					value = allowedMax;
				}
			}
			
			sliderValue = value;
			// max is passed as the top value, so the top of the track is max and the bottom is
			// min.
			m_newValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);
			
			// Read-only sliders, and sliders not holding the touch, return here without committing
			// the thumb output.
			if(readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement!=this))
			{
				if(iGUIRoot.realtimeSinceStartup < tipTimer)
				{
					root.drawTooltip();
				}
				
				base.draw();
				return;
			}
			
			// Clamps the thumb result: with allowed 0.2 to 0.8 on a 0 to 1 track, dragging to 0.1
			// gives 0.2.
			if(restrictValue)
			{
				if(m_newValue<allowedMin)
				{
					m_newValue = allowedMin;
				}
				if(m_newValue>allowedMax)
				{
					m_newValue = allowedMax;
				}
			}
			
			sliderValue = m_newValue;
			
			if(iGUIRoot.realtimeSinceStartup < tipTimer)
			{
				root.drawTooltip();
			}
			
			if(isPicked)
			{
				// By operator precedence, the drag ends when the touch ends or is cancelled, or
				// when a touch player has no touch. This is the only place _draggedElement is
				// cleared.
				if(iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled)
					|| iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)
				{
					iGUIRoot._draggedElement = null;
					
					isPicked = false;
					
					executeEvent("DragEnd");
					
					if(dragEndCallback != null)
					{
						dragEndCallback(this);
					}
					
					executeActions(onDragEnd);
					
					// Compares with dragStartValue, not value, because in deferred mode value
					// already follows the thumb silently during the drag.
					if(changeValueOnDragEnd && m_newValue != dragStartValue)
					{
						value = m_newValue;
						
						// In edit mode the new value is kept, but events, base.draw and the tip
						// are skipped for this call.
						if(Application.isPlaying == false) return;
						
						executeEvent("ValueChange");
						
						if(valueChangeCallback != null)
						{
							valueChangeCallback(this);
						}
						
						executeActions(onValueChange);
					}
				}
				else if(Input.GetMouseButtonUp(0)||Input.GetMouseButtonUp(1)) // GetMouseButtonUp instead of !GetMouseButtonDown
				{
					isPicked = false;
					
					executeEvent("DragEnd");
					
					if(dragEndCallback != null)
					{
						dragEndCallback(this);
					}
					
					executeActions(onDragEnd);
					
					if(changeValueOnDragEnd && m_newValue != dragStartValue)
					{
						value = m_newValue;
						
						if(Application.isPlaying == false) return;
						
						executeEvent("ValueChange");
						
						if(valueChangeCallback != null)
						{
							valueChangeCallback(this);
						}
						
						executeActions(onValueChange);
					}
				}
			}
			
			base.draw();
			
			// Live mode announces each frame's change. Deferred mode only copies the value, and
			// its announcement waits for release.
			if(m_newValue != value)
			{
				if(changeValueOnDragEnd == false)
				{
					value = m_newValue;
					
					if(Application.isPlaying == false) return;
						
					executeEvent("ValueChange");
					
					if(valueChangeCallback != null)
					{
						valueChangeCallback(this);
					}
					
					executeActions(onValueChange);
				}
				else
				{
					value = m_newValue;
				}
				
				// Text such as 0.46 for 0.456 with "0.00", or custom content, is placed at the
				// horizontal centre of the unscaled rect and kept for valueTipDuration seconds.
				if(valueTipDuration > 0)
				{
					if(customTipCallback == null)
					{
						tipContent.text = m_newValue.ToString(valueTipFormat);
						root.prepareTooltipFixedLeft(tipContent, getRectCenter(getAbsoluteRectNonScaled ()).x);
					}
					else
					{
						root.prepareTooltipFixedLeft(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled ()).x);
					}
					tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
				}
			}
		}
		
		/// <summary>
		/// Font sizes follow rect.height times the fraction when dynamic resizing is on, e.g. 40 ×
		/// 0.5 = 20. On touch devices where isUnityVersionOver4_0_1 is below 1 they reset to 0.
		/// </summary>
		public void setDynamicFontSize(float labelFontSize, float tipFontSize)
		{
			this.labelDynamicFontSize = labelFontSize;
			this.tipDynamicFontSize = tipFontSize;
			
			if(root.dynamicFontResizing)
			{
				this.labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				this.tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
			}
			else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
			{
				this.tipStyle.fontSize = 0;
				this.labelStyle.fontSize = 0;
			}
		}
		
		/// <summary>
		/// Absolute rect below the label: the label height is scaled by dpiScale, and a missing
		/// label leaves the full rect.
		/// </summary>
		Rect getAbsoluteSliderRect()
		{
			Rect absoluteRect = getAbsoluteRect();
			absoluteRect.y += labelRect.height*root.dpiScale;
			absoluteRect.height -= labelRect.height*root.dpiScale;	
			
			return absoluteRect;
		}
	}
}
