using UnityEngine;
using System.Collections.Generic;

namespace iGUI
{
	/// <summary>
	/// On/Off switch.
	/// </summary>
	public class iGUISwitch : iGUIElement
	{
		public iGUIAction[] onDragStart = new iGUIAction[0];
		public iGUIAction[] onDragEnd = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];
		[System.NonSerialized, HideInInspector] public iGUIEventCallback dragStartCallback = null;
		[System.NonSerialized, HideInInspector] public iGUIEventCallback dragEndCallback = null;
		[System.NonSerialized, HideInInspector] public iGUIEventCallback valueChangeCallback = null;
		
		/// <summary>
		/// Rectangle of label.
		/// </summary>
		private Rect labelRect;
		
		/// <summary>
		/// Rectangle of slider.
		/// </summary>
		private Rect sliderRect;
		
		/// <summary>
		/// The value of element.
		/// </summary>
		public bool value;
		
		/// <summary>
		/// New value.
		/// </summary>
		private bool newValue;
		
		/// <summary>
		/// Real value in slider. For reference, the value of element is 0 or 1.
		/// </summary>
		private float realValue;
		
		/// <summary>
		/// New real value in slider. For reference, the value of element is 0 or 1.
		/// </summary>
		private float newRealValue;
		
		/// <summary>
		/// The value in which rounded value of realValue.
		/// </summary>
		private int intValue;
		
		/// <summary>
		/// Value which representing this switch is picked. If this element is picked, this is true.
		/// </summary>
		private bool isPicked;

		/// <summary>
		/// Whether this switch object changes value on drag end or when dragging.
		/// </summary>
		public bool changeValueOnDragEnd = false;

		/// <summary>
		/// Style of slider.
		/// </summary>
		public GUIStyle onOffStyle;
		
		/// <summary>
		/// Style of thumb.
		/// </summary>
		public GUIStyle thumbStyle;
		
		/// <summary>
		/// Style of label.
		/// </summary>
		public GUIStyle labelStyle;
		
		/// <summary>
		/// Width of label. Set this value to negative integer to hide label and define a switch without a label.
		/// </summary>
		public float labelWidth = 0.4f;

		/// <summary>
		/// Whether or not read-only mode is enabled.
		/// </summary>
		public bool readOnly = false;
		
		private bool hasLabel = false;

		public float labelDynamicFontSize = 0;
		
		public override List<string> getEventNames()
		{
			// The base call fills eventNames first; these three names are then appended to it.
			base.getEventNames();
			eventNames.Add("DragStart");
			eventNames.Add("DragEnd");
			eventNames.Add("ValueChange");
			return eventNames;
		}
		
		/// <summary>
		/// Sets label width.
		/// </summary>
		/// <param name="labelWidth">New width ratio of label.</param>
		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		public override void refreshStyle()
		{
			if (onOffStyle != null && onOffStyle.fixedHeight > 0)
			{
				positionAndSize.height = onOffStyle.fixedHeight;
				// A fixed style height changes rect height, so the label font size is recomputed
				// from it.
				setDynamicFontSize(labelDynamicFontSize);
			}
		}

		public override void refreshRect()
		{
			base.refreshRect();
			setDynamicFontSize(labelDynamicFontSize);
		}
		
		public override void onCreate()
		{
			base.onCreate();
			onOffStyle = getCopyStyle(onOffStyle, "Switch", "HorizontalSlider");
			thumbStyle = getCopyStyle(thumbStyle, "SwitchThumb", "HorizontalSliderThumb");
			labelStyle = getCopyStyle(labelStyle, "label");
			// All four values at 0.5 are treated as the default placement, replaced with a 1 by 1
			// size.
			if (Mathf.Approximately(positionAndSize.x, 0.5f) &&
				Mathf.Approximately(positionAndSize.y, 0.5f) &&
				Mathf.Approximately(positionAndSize.width, 0.5f) &&
				Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
		}
		
		protected override void afterInit()
		{
			// Zero or negative labelWidth means no label; the slider then takes the whole rect.
			if (labelWidth > 0)
			{
				hasLabel = true;
				
				/* Convert input value to rectangle value */
				labelRect = rect;
				sliderRect = rect;
				labelRect.width = inputValueToRectValue(rect.width, labelWidth);
				// Recentres the label vertically on the element at the root label height.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				labelRect.height = iGUIRoot.labelHeight;
				sliderRect.width -= labelRect.width;
				if (onOffStyle.fixedWidth > 0)
				{
					sliderRect.width = onOffStyle.fixedWidth;
				}
				// The slider sits right after the label, even when a fixed style width overrides
				// its computed width.
				sliderRect.x = rect.x + labelRect.width;
			}
			else
			{
				hasLabel = false;
				sliderRect = rect;
				labelRect = new Rect();
				if (onOffStyle.fixedWidth > 0)
				{
					sliderRect.width = onOffStyle.fixedWidth;
				}
			}
			
			/* Set thumb position */
			if (value)
			{
				realValue = 1;
			}
			else
			{
				realValue = 0;
			}
			
			initActions(onDragStart);
			initActions(onDragEnd);
			initActions(onValueChange);
		}
		
		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			// selfCalling skips the base diff so the base offset is applied once while the label
			// and slider rects still move.
			updatePositionDiff(animPositionDiff, true);
		}
		
		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
		{
			if (!selfCalling)
			{
				base.updatePositionDiff(animPositionDiff, false);
			}
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			sliderRect.x += animPositionDiff.x;
			sliderRect.y += animPositionDiff.y;
		}
		
		/// <summary>
		/// Draws this switch.
		/// </summary>
		internal override void draw()
		{
			beforeDraw();
			
			/* Picked */
			if (!isPicked && !readOnly)
			{
				// A touch start only picks the switch when it lands on the slider part, and
				// records it as the dragged element so other elements ignore the touch.
				if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began &&
					getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
				{
					iGUIRoot._draggedElement = this;
					isPicked = true;
					executeEvent("DragStart");
					if (dragStartCallback != null)
					{
						dragStartCallback(this);
					}
					executeActions(onDragStart);
				}
				else if (Input.GetMouseButtonDown(0))
				{
					/* Calculate mouse select rect */
					Rect mouseSelectRect = getAbsoluteSliderRect();
					if (mouseSelectRect.Contains(iGUIRoot.mousePositionGUI2D))
					{
						isPicked = true;
						executeEvent("DragStart");
						if (dragStartCallback != null)
						{
							dragStartCallback(this);
						}
						executeActions(onDragStart);
					}
				}
			}
			
			/* Set slider position */
			if (!Application.isPlaying)
			{
				if (value)
				{
					realValue = 1;
				}
				else
				{
					realValue = 0;
				}
			}
			
			/* Draw label */
			if (hasLabel)
			{
				GUI.Label(labelRect, label, labelStyle);
			}
			
			/* Draw slider */
			newRealValue = GUI.HorizontalSlider(sliderRect, realValue, 0, 1, onOffStyle, thumbStyle);
			
			/* On read-only mode, ignore user operation */
			if (readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this))
			{
				base.draw();
				return;
			}
			
			/* Get user operation */
			realValue = newRealValue;
			if (value)
			{
				// Hysteresis of 0.1: from on the thumb must drop to 0.1 or below to read 0, e.g.
				// 0.15 still rounds up to 1; from off it must reach 0.9 to read 1.
				intValue = Mathf.CeilToInt(realValue - 0.1f);
			}
			else
			{
				intValue = Mathf.FloorToInt(realValue + 0.1f);
			}
			if (intValue == 1)
			{
				newValue = true;
			}
			else if (intValue == 0)
			{
				newValue = false;
			}
			
			/* Drag end */
			if (isPicked)
			{
				if ((iGUIRoot.hasTouch &&
					(iGUIRoot.touch.phase == TouchPhase.Ended ||
					iGUIRoot.touch.phase == TouchPhase.Canceled)) ||
					(iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch))
				{
					iGUIRoot._draggedElement = null;
					isPicked = false;
					executeEvent("DragEnd");
					if (dragEndCallback != null)
					{
						dragEndCallback(this);
					}
					executeActions(onDragEnd);
					// In drag-end mode the value is committed only here, once, after DragEnd has
					// fired.
					if (changeValueOnDragEnd && newValue != value)
					{
						value = newValue;
						executeEvent("ValueChange");
						if (valueChangeCallback != null)
						{
							valueChangeCallback(this);
						}
						executeActions(onValueChange);
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					isPicked = false;
					executeEvent("DragEnd");
					if (dragEndCallback != null)
					{
						dragEndCallback(this);
					}
					executeActions(onDragEnd);
					if (changeValueOnDragEnd && newValue != value)
					{
						value = newValue;
						executeEvent("ValueChange");
						if (valueChangeCallback != null)
						{
							valueChangeCallback(this);
						}
						executeActions(onValueChange);
					}
				}		
			}
			
			/* Change value */
			if (!changeValueOnDragEnd && newValue != value)
			{
				value = newValue;
				executeEvent("ValueChange");
				if (valueChangeCallback != null)
				{
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}
			
			/* Not picked, recover position (slowly) */
			if (!isPicked)
			{
				if (value)
				{
					realValue += root.deltaTime * 3.0f;
				}
				else
				{
					realValue -= root.deltaTime * 3.0f;
				}
			}
			
			base.draw();
		}
		
		/// <summary>
		/// Sets value.
		/// </summary>
		/// <param name="value">New value.</param>
		/// <param name="isSilent">If set to <c>true</c>, don't execute events and actions.</param>
		public void setValue(bool value, bool isSilent = false)
		{
			// Setting the current value again does nothing, including no events.
			if (this.value != value)
			{
				if (value)
				{
					realValue = 1;
				}
				else
				{
					realValue = 0;
				}
				// newRealValue is synced so the thumb jumps to the new end immediately.
				newRealValue = realValue;
				this.value = value;
				if (!isSilent)
				{
					executeEvent("ValueChange");
					if (valueChangeCallback != null)
					{
						valueChangeCallback(this);
					}
					executeActions(onValueChange);
				}
			}
		}
		
		/// <summary>
		/// Calculate draw rectangle in absolute Unity screen coorinates.
		/// </summary>
		/// <returns>Calculated rectangle.</returns>
		private Rect getAbsoluteSliderRect()
		{
			Rect res = getAbsoluteRect();
			// Absolute rect is offset past the label and scaled by dpiScale to match screen
			// coordinates for hit tests.
			res.x += labelRect.width * root.dpiScale;
			res.width = sliderRect.width * root.dpiScale;
			return res;
		}

		public void setDynamicFontSize(float labelFontSize)
		{
			labelDynamicFontSize = labelFontSize;
			if (root.dynamicFontResizing)
			{
				// Set label font size
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			}
			else
			{
				if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
				{
					// A font size of 0 means the style's default size is used.
					labelStyle.fontSize = 0;
				}
			}
		}
	}
}
