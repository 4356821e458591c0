using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
/// <summary>
/// Knob control element class.
/// </summary>
public class iGUIKnob : iGUIElement {
	
	/// <summary>
	/// The minimum angle of knob indicator control. Control will be moved when knob indicator is on this angle.
	/// </summary>
	public float minAngle = -120f;
	
	/// <summary>
	/// The maximum angle of knob indicator control. Control will be moved when knob indicator is on this angle.
	/// </summary>
	public float maxAngle = 120f;
	
	/// <summary>
	/// The minimum value of the knob control. Control will send minimum value when knob indicator angle is at minimum angle value.
	/// </summary>
	public float minValue = 0f;
	
	/// <summary>
	/// The maximum value of the knob control. Control will send maximum value when knob indicator angle is at maximum angle value.
	/// </summary>
	public float maxValue = 100f;
	
	/// <summary>
	/// The knob value of the knob control.
	/// </summary>
	public float value = 0f;

	/// <summary>
	/// The type of the knob control.
	/// </summary>
	public iGUIKnobControlType controlType = iGUIKnobControlType.PointAt;
	
	/// <summary>
	/// The background rect of the knob control.
	/// </summary>
	private Rect knobBackgroundRect;

	/// <summary>
	/// The indicator rect of the knob control.
	/// </summary>
	private Rect knobIndicatorRect;

	/// <summary>
	/// If set to true, control will be read-only.
	/// </summary>
	public bool readOnly = false;

	/// <summary>
	/// Indicator padding in percentage in regards to background image.
	/// </summary>
	public float indicatorPadding = 0f;
	
	/// <summary>
	/// Style used for knob indicator.
	/// </summary>
	public GUIStyle knobIndicator = new GUIStyle();
	
	/// <summary>
	/// Style used for knob background.
	/// </summary>
	public GUIStyle knobBackground = new GUIStyle();

	/// <summary>
	/// On value change actions to execute.
	/// </summary>
	public iGUIAction[] onValueChange = new iGUIAction[]{};

	/// <summary>
	/// Value change custom event callback.
	/// </summary>
	[NonSerialized] [HideInInspector]
	public iGUIEventCallback valueChangeCallback = null;

	/// <summary>
	/// The current value.
	/// </summary>
	private float newValue = 0f;
	
	/// <summary>
	/// Absolute indicator padding.
	/// </summary>
	private float absolutePadding;

	/// <summary>
	/// A fixed hash lets GetControlID hand out a stable id for this control type across event
	/// passes.
	/// </summary>
	private static int knobHash = "Knob".GetHashCode();

	/// <summary>
	/// Gets the event names that's going to be used in GUIElement inspector.
	/// </summary>
	public override System.Collections.Generic.List<string> getEventNames()
	{
		base.getEventNames();
		eventNames.Add("ValueChange");
		return eventNames;
	}

	void Start()
	{
		newValue = value;
	}

	/// <summary>
	/// Called when control is loaded.
	/// </summary>
	public override void onCreate()
	{
		base.onCreate();
		
		if(!Application.isPlaying)
		{
			knobBackground.normal.background = iGUIRoot.getTexture("Knob/knobBackground1");
			knobIndicator.normal.background = iGUIRoot.getTexture("Knob/knobIndicator1");
		}
	}
	
	/// <summary>
	/// Called when control is initiated.
	/// </summary>
	protected override void afterInit()
	{
		initActions(onValueChange);
	}

	/// <summary>
	/// Called when control's rect calculated.
	/// </summary>
	public override void refreshRect()
	{
		base.refreshRect();
		knobBackgroundRect = rect;
		if(rect.width < rect.height) // Use width rect instead of the height
		{
			float diff = rect.height - rect.width;
			diff *= 0.5f;
			knobBackgroundRect.y += diff;
			knobBackgroundRect.height = rect.width;
		}
		else // Use height instead of width
		{
			float diff = rect.width - rect.height;
			diff *= 0.5f;
			knobBackgroundRect.x += diff;
			knobBackgroundRect.width = rect.height;
		}

		absolutePadding = iGUIElement.inputValueToRectValue(knobBackgroundRect.width, indicatorPadding);
		knobIndicatorRect.x = knobBackgroundRect.x + absolutePadding;
		knobIndicatorRect.y = knobBackgroundRect.y + absolutePadding;
		knobIndicatorRect.width = knobBackgroundRect.width - (absolutePadding * 2);
		knobIndicatorRect.height = knobBackgroundRect.height - (absolutePadding * 2);
	}
	
	/// <summary>
	/// Temporary vector used for angle calculations.
	/// </summary>
	private Vector2 value2Dtemp;

	/// <summary>
	/// Dragging vector starting point of knob indicator.
	/// </summary>
	private Vector2 dragStartVector;

	/// <summary>
	/// Dragging angle starting point of knob indicator, calculated from mouse position.
	/// </summary>
	private float dragStartAngle;

	/// <summary>
	/// The current angle of the knob.
	/// </summary>
	private float angle;

	/// <summary>
	/// The new angle of the knob to fit.
	/// </summary>
	private float newAngle;
	
	/// <summary>
	/// Control ID.
	/// </summary>
	private int id;

	/// <summary>
	/// Called every mouse or input event.
	/// </summary>
	internal override void draw()
	{
		beforeDraw(); // Executes iGUIElement bootstrap things
		
		// The id must be requested on every event, Repaint included, so the same knob keeps the
		// same id and hotControl matches.
		id = GUIUtility.GetControlID(knobHash, FocusType.Native);

		// On touch input only the first knob touched claims the drag, and only while no other
		// element is being dragged.
		if(iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began && iGUIRoot._draggedElement == null)
		{
			Rect absoluteIndicatorRect = getAbsoluteIndicatorRect();
			if(absoluteIndicatorRect.Contains(iGUIRoot.mousePositionGUI2D))
				iGUIRoot._draggedElement = this;
		}

		EventType eventType = e.GetTypeForControl(id);
		switch (eventType)
		{
		case EventType.MouseDown:
			if(knobIndicatorRect.Contains(e.mousePosition))
			{
				GUIUtility.hotControl = id;
				// The angle is rebuilt from the stored value before dragging, so the drag starts
				// from where the indicator is drawn.
				angleFromValue();
				switch(controlType)
				{
				case iGUIKnobControlType.PointAt:
					value2Dtemp.x = e.mousePosition.x - m_center.x;
					value2Dtemp.y = e.mousePosition.y - m_center.y;
					// Angles are measured from straight up in GUI space, where y grows downward,
					// so -Vector2.up points to the top of the knob.
					newAngle = signedAngle(-Vector2.up, value2Dtemp);
					matchAngle(true);
					calculateValue();
					break;
				case iGUIKnobControlType.PhysicalRotate:
					dragStartVector.x = e.mousePosition.x - m_center.x;
					dragStartVector.y = e.mousePosition.y - m_center.y;
					// PhysicalRotate adds the pointer's turn since the press to the angle at the
					// press, so grabbing anywhere does not make the knob jump.
					dragStartAngle = angle;
					break;
				}
				e.Use();
			}
			break;
		case EventType.ScrollWheel:
			if(GUIUtility.hotControl == 0 || GUIUtility.hotControl == id)
			{
				if(knobIndicatorRect.Contains(e.mousePosition))
				{
					// Each scroll unit turns the knob by one degree, clamped to
					// minAngle..maxAngle.
					newAngle -= e.delta.y;
					if(newAngle > maxAngle)
						newAngle = maxAngle;
					else if(newAngle < minAngle)
						newAngle = minAngle;
					matchAngle(false);
					calculateValue();
					e.Use();
				}
			}
			break;
		case EventType.MouseUp:
			if(GUIUtility.hotControl == id)
				GUIUtility.hotControl = 0;
			
			if(iGUIRoot._draggedElement == this)
				iGUIRoot._draggedElement = null;
			break;
		case EventType.MouseDrag:
			if(GUIUtility.hotControl == id)
			{
				switch(controlType)
				{
				case iGUIKnobControlType.PointAt:
					value2Dtemp.x = e.mousePosition.x - m_center.x;
					value2Dtemp.y = e.mousePosition.y - m_center.y;
					newAngle = signedAngle(-Vector2.up, value2Dtemp);
					matchAngle(false);
					break;
				case iGUIKnobControlType.PhysicalRotate:
					value2Dtemp.x = e.mousePosition.x - m_center.x;
					value2Dtemp.y = e.mousePosition.y - m_center.y;
					newAngle = signedAngle(dragStartVector, value2Dtemp) + dragStartAngle;
					matchAngle(false);
					break;
				case iGUIKnobControlType.VerticalSlider:
					newAngle -= e.delta.y;
					if(newAngle > maxAngle)
						newAngle = maxAngle;
					else if(newAngle < minAngle)
						newAngle = minAngle;
					matchAngle(false);
					break;
				case iGUIKnobControlType.HorizontalSlider:
					newAngle += e.delta.x;
					if(newAngle > maxAngle)
						newAngle = maxAngle;
					else if(newAngle < minAngle)
						newAngle = minAngle;
					matchAngle(false);
					break;
				}
				calculateValue();
			}
			break;
		case EventType.Repaint:
			// The angle is derived from value on every repaint, so value is what is drawn.
			angleFromValue();
			knobBackground.Draw(knobBackgroundRect, GUIContent.none, id);
            // Rotates the GUI matrix about the centre so the indicator is drawn at the knob angle.
            GUIUtility.RotateAroundPivot(angle, scaledCenter);
			knobIndicator.Draw(knobIndicatorRect, GUIContent.none, id);
			break;
		}

		// In the editor, edits to value in the inspector win over any pending drag value.
		if(!Application.isPlaying)
			newValue = value;
		if(readOnly || ((iGUIRoot.hasTouch) && (iGUIRoot._draggedElement != this)) ){
			base.draw();
			return; 
		}
		if(newValue != value)
		{
			value = newValue;
			executeEvent("ValueChange");
			if(valueChangeCallback != null)
			{
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
		
		base.draw();
	}

	private static float signedAngle(Vector2 v1, Vector2 v2)
	{
		// The 2D cross product gives the sign and the dot product the cosine, so Atan2 returns the
		// signed angle in -180..180 degrees.
		float perpDot = v1.x * v2.y - v1.y * v2.x;
		return Mathf.Atan2(perpDot, Vector2.Dot(v1, v2)) * Mathf.Rad2Deg;
	}

	private void matchAngle(bool clickDown)
	{
		float oldAngle = angle;
		// The knob turns by the shortest way to newAngle: a diff of 350 becomes -10, and -190
		// becomes +170.
		float diff = newAngle - angle;
		if(diff > 0f)
		{
			float fmod = diff % 360f;
			if(fmod < 180f)
				angle += fmod;
			else
				angle -= 360 - fmod;
		}
		else
		{
			float amod = Mathf.Abs(diff) % 360f;
			if(amod < 180f)
				angle -= amod;
			else
				angle += 360 - amod;
		}
		// A turn past the limits is undone unless it overshoots by less than 10 degrees, in which
		// case it snaps to the limit, so fast drags cannot jump across the gap between the ends.
		if(angle < minAngle || angle > maxAngle)
		{
			// On a press, an angle out of range may be its twin 360 degrees away, which is used
			// when it lies in range and is less than 330 degrees from the old angle.
			if(clickDown)
			{
				if(angle + 360 > minAngle 
				&& angle + 360 < maxAngle 
				&& Mathf.Abs(oldAngle - (angle + 360)) < 330f)
				{
					angle += 360;
				}
				else if(angle - 360 > minAngle 
				     && angle - 360 < maxAngle 
				     && Mathf.Abs(oldAngle - (angle - 360)) < 330f)
				{
					angle -= 360;
				}
			}

			if(angle > maxAngle && angle - maxAngle < 10f)
			{
				angle = maxAngle;
			}
			else if(angle < minAngle && minAngle - angle < 10f)
			{
				angle = minAngle;
			}
			else
			{
				angle = oldAngle;
			}
		}
	}

	private void calculateValue()
	{
		// Linear map from angle to value: with -120..120 degrees and 0..100, an angle of 0 gives
		// 50.
		float percentage = (angle - minAngle) / (maxAngle - minAngle);
		newValue = ((maxValue - minValue) * percentage) + minValue;
		if(newValue < minValue)
			newValue = minValue;
		else if(newValue > maxValue)
			newValue = maxValue;
	}

	private void angleFromValue()
	{
		// minValue equal to maxValue divides by zero here.
		float percentage = (value - minValue) / (maxValue - minValue);
		angle = (maxAngle - minAngle) * percentage + minAngle;
		if(angle < minAngle)
			angle = minAngle;
		else if(angle > maxAngle)
			angle = maxAngle;
		newAngle = angle;
	}

	/// <summary>
	/// Sets the value of the knob.
	/// </summary>
	public void setValue(float value)
	{
		newValue = value;
		if(value < minValue)
			newValue = minValue;
		else if(value > maxValue)
			newValue = maxValue;

		if(newValue != this.value)
		{
			// The angle is rebuilt from the old value at this point; the new angle is picked up on
			// the next repaint.
			angleFromValue();
			this.value = newValue;
			executeEvent("ValueChange");
			if(valueChangeCallback != null)
			{
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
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
		if(!selfCalling)
		{
			base.updatePositionDiff(animPositionDiff);
		}
		knobBackgroundRect.x += animPositionDiff.x;
		knobBackgroundRect.y += animPositionDiff.y;
		knobIndicatorRect.x += animPositionDiff.x;
		knobIndicatorRect.y += animPositionDiff.y;
	}

	/// <summary>
	/// Gets the absolute indicator rect.
	/// </summary>
	private Rect getAbsoluteIndicatorRect()
	{
		Rect indAbsRect = getAbsoluteRect();
		indAbsRect.width = knobIndicatorRect.width;
		indAbsRect.height = knobIndicatorRect.height;
		indAbsRect.x += knobIndicatorRect.x - rect.x;
		indAbsRect.y += knobIndicatorRect.y - rect.y;
		return indAbsRect;
	}
}
}
