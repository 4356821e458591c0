/*
 * A horizontal float slider with an optional label on its left, handled each frame by draw. A
 * press inside the slider part of the rect starts a drag, and GUI.HorizontalSlider reports the
 * thumb position. The result is clamped, stored in value and announced through the ValueChange
 * event, valueChangeCallback and onValueChange, either live or once on release when
 * changeValueOnDragEnd is set. afterInit splits rect into labelRect and sliderRect, and
 * updatePositionDiff moves both with the element.
 */
using UnityEngine;
namespace iGUI
{
	public class iGUIFloatHorizontalSlider : iGUIElement
	{
		/// <summary>
		/// The committed value; draw overwrites it from the slider, and restrictValue clamps it
		/// without firing events.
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
		/// Values up to 1 are a fraction of rect.width, larger values are pixels, and 0 or less
		/// removes the label.
		/// </summary>
		public float labelWidth = 0.4f; // relative Default: 0.4f
		
		// interface variables
		float dragStartValue;
		/// <summary>
		/// Slider output from the latest draw, or the value given to setValue, exposed through
		/// newValue.
		/// </summary>
		float m_newValue;
		Rect labelRect;
		Rect sliderRect;
		
		bool hasLabel = false;
		float sliderValue;
		public bool readOnly = false; // Default: false
		GUIContent tipContent = new GUIContent();
		float tipTimer;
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
		/// Lets base.getEventNames fill the inherited eventNames list, then adds the three names
		/// this slider passes to executeEvent.
		/// </summary>
		public override System.Collections.Generic.List<string> getEventNames ()
		{
			base.getEventNames ();
			eventNames.Add("DragStart");
			eventNames.Add("DragEnd");			
			eventNames.Add("ValueChange");
			
			return eventNames;
		}
		
		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			
			refreshRect();
		}
		
		public override void onCreate ()
		{
			base.onCreate ();
			
			sliderStyle = getCopyStyle(sliderStyle, "horizontalSlider");
			thumbStyle = getCopyStyle(thumbStyle, "horizontalSliderThumb");
			labelStyle = getCopyStyle(labelStyle, "label");
			tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");
			
			// When all four components are about 0.5, width and height become 1 and the position
			// is kept.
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
			// A slider style with a fixed height forces the element to that height.
			if(sliderStyle != null && sliderStyle.fixedHeight > 0)
			{
				positionAndSize.height = sliderStyle.fixedHeight;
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
			// Example: rect.width 250 and labelWidth 0.4 give a 100 px label, leaving the slider
			// at x+100 with width 150; labelWidth 120 means 120 px.
			if(labelWidth > 0)
			{
				hasLabel = true;
				labelRect = rect;
				sliderRect = rect;
				
				float labelWidth2 = labelWidth; // relative width, if labelWidth<=1f
				if(labelWidth <= 1f)
				{
					labelWidth2 = rect.width*labelWidth;
				}
				
				int labelWidth3 = Mathf.RoundToInt(labelWidth2);
				
				labelRect.width = labelWidth3;
				
				// Centres a label of iGUIRoot.labelHeight on the row: on a 20 px row a 30 px label
				// moves up by 5.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height)*0.5f; 
				labelRect.height = iGUIRoot.labelHeight;
				
				sliderRect.width -= labelWidth3;
				sliderRect.x += labelWidth3;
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
		/// The screen-space hit area for starting a drag is the absolute rect minus the label
		/// width, scaled by dpiScale. Without a label that width is 0, so the whole rect counts.
		/// </summary>
		Rect getAbsoluteSliderRect()
		{
			Rect absoluteRect = getAbsoluteRect();
			absoluteRect.x += labelRect.width*root.dpiScale;
			absoluteRect.width -= labelRect.width*root.dpiScale;	
			
			return absoluteRect;
		}
		
		/// <summary>
		/// Code-driven change: an equal value fires nothing. Otherwise m_newValue is synced first,
		/// then the event, callback and actions run.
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
		/// With selfCalling true, only labelRect and sliderRect move by animPositionDiff, and the
		/// base diff is not applied twice.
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
				// A touch that begins inside the slider claims iGUIRoot._draggedElement, so
				// sliders not holding the touch stop committing.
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
				
				// The isPicked check keeps a touch that already picked the slider this frame from
				// firing DragStart again.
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
			
			// A value set from outside is pulled into the allowed range without a ValueChange.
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
			// The result is the thumb position after this frame's input, from min on the left to
			// max on the right.
			m_newValue = GUI.HorizontalSlider(sliderRect, sliderValue, min, max, sliderStyle, thumbStyle);
			
			// Read-only sliders, and sliders not holding the current touch, draw and return before
			// anything is committed.
			if(readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement!=this))    
			{
				if(iGUIRoot.realtimeSinceStartup < tipTimer)
				{
					root.drawTooltip();
				}
				
				base.draw();
				return;
			}
			
			// Keeps drags inside the allowed range even though the track covers min to max: with
			// allowed 0.2 to 0.8, a drag to 0.95 gives 0.8.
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
				// && binds tighter than ||, so the drag ends when the touch ends or is cancelled,
				// or on a touch player with no touch. Only this branch releases _draggedElement.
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
					
					// Deferred mode fires once at release, compared with the value at drag start:
					// a drag from 0.3 to 0.7 and back to 0.3 fires nothing.
					if(changeValueOnDragEnd && m_newValue != dragStartValue)
					{
						value = m_newValue;
						
						// Outside play mode the value is stored and draw returns here, skipping
						// the events, base.draw and the tip.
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
			
			// Any remaining difference is committed here. Live mode announces every frame that
			// moves the value. Deferred mode updates value silently, which is why dragStartValue
			// is kept for the release check.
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
				
				// valueTipFormat "0.00" shows 0.456 as 0.46, unless customTipCallback supplies the
				// content. The tip is placed at the vertical centre of the unscaled rect and is
				// renewed for valueTipDuration seconds on each change.
				if(valueTipDuration > 0)
				{
					if(customTipCallback == null)
					{
						tipContent.text = m_newValue.ToString(valueTipFormat);
						root.prepareTooltipFixedBottom(tipContent, getRectCenter(getAbsoluteRectNonScaled ()).y);
					}
					else
					{
						root.prepareTooltipFixedBottom(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled ()).y);
					}
					tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
				}
			}
		}
		
		/// <summary>
		/// Stores the fractions so refreshRect and refreshStyle can reapply them. With dynamic
		/// resizing, each size is rect.height times its fraction, e.g. 30 × 0.5 = 15. Otherwise, on
		/// touch devices where isUnityVersionOver4_0_1 is below 1, both sizes reset to 0, the style
		/// default.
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
	}
}
