namespace iGUI {
	using UnityEngine;
	using System.Collections.Generic;
	/// <summary>
	/// iGUI TextArea
	/// </summary>
	public class iGUITextarea:iGUIElement {
		/// <summary>
		/// Weather the textarea is readonly, that is, user has no inputs to it.
		/// </summary>
		public bool readOnly = false;
		/// <summary>
		/// The width percetage relative to the size of the textarea. 0.0 means no label.
		/// </summary>
		public float labelWidth = 0.4f;
		/// <summary>
		/// Value of the textarea.
		/// </summary>
		public string value = "";
		/// <summary>
		/// The maximum number of characters. Values of 0 or less mean no limit.
		/// </summary>
		public int maxLength = -1;
		/// <summary>
		/// The label font size relative to the element's height.
		/// </summary>
		public float labelDynamicFontSize = 0f;
		/// <summary>
		/// The text font size relative to the element's height.
		/// </summary>
		public float dynamicFontSize = 0f;
		/// <summary>
		/// The style of the textarea.
		/// Use Unity Editor to preview of your creation.
		/// </summary>
		public GUIStyle style;
		/// <summary>
		/// The label style.
		/// </summary>
		public GUIStyle labelStyle;
		private Rect labelRect;
		private Rect textareaRect;
		/// <summary>
		/// Actions that will be involked when focused.
		/// </summary>
		public iGUIAction[] onFocus = new iGUIAction[0];
		/// <summary>
		/// Actions that will be involked when blured.
		/// </summary>
		public iGUIAction[] onBlur = new iGUIAction[0];
		/// <summary>
		/// Actions that will be involked when tab key pressed.
		/// </summary>
		public iGUIAction[] onTabKey = new iGUIAction[0];
		/// <summary>
		/// Actions that will be involked when value changed.
		/// </summary>
		public iGUIAction[] onValueChange = new iGUIAction[0];
		[System.NonSerialized][HideInInspector] public iGUIEventCallback focusCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIEventCallback blurCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIEventCallback tabKeyCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIEventCallback valueChangeCallback = null;
		/// <summary>
		/// Constructor
		/// </summary>
		public iGUITextarea() {
		}
		/// <summary>
		/// Gets the event names of this textarea.
		/// </summary>
		/// <returns>A list of event names</returns>
		public override List<string> getEventNames() {
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("TabKey");
			eventNames.Add("ValueChange");
			return eventNames;
		}
		/// <summary>
		/// Sets the size of the labels in the textareas.
		/// </summary>
		/// <param name="labelWidth">The size percentage that relates to the whole textareas size, e.g. 0.2 , 0.4 </param>
		public void setLabelWidth(float labelWidth) {
			this.labelWidth = labelWidth;
			refreshRect();
		}
		/// <summary>
		/// Refresh height and font size.
		/// </summary>
		public override void refreshStyle() {
			if(style != null && style.fixedHeight > 0) {
				positionAndSize.height = style.fixedHeight;
			}
			{
				setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
			}
		}
		/// <summary>
		/// Auto sets the textarea range between 0 and 1 if it was not modified in the inspector.
		/// </summary>
		public override void onCreate() {
			base.onCreate();
			style = getCopyStyle(style, "textArea");
			labelStyle = getCopyStyle(labelStyle, "label");
			if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)) {
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
		}
		/// <summary>
		/// Refresh the element's rect, including refreshing labelRect and textRect.
		/// </summary>
		public override void refreshRect() {
			base.refreshRect();
			if(labelWidth > 0) {
				hasLabel = true;
				labelRect = rect;
				textareaRect = rect;
				float width = labelWidth;
				if(labelWidth <= 1) {
					width = rect.width * labelWidth;
				}
				int rwidth = Mathf.RoundToInt(width);
				labelRect.width = rwidth;
				textareaRect.width -= rwidth;
				textareaRect.x += rwidth;
				labelRect.height = iGUIRoot.labelHeight;
			} else {
				hasLabel = false;
				textareaRect = rect;
			}
			{
				setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
			}
		}
		/// <summary>
		/// Create actions to the actions arrays.
		/// </summary>
		protected override void afterInit() {
			initActions(onFocus);
			initActions(onBlur);
			initActions(onTabKey);
			initActions(onValueChange);
		}
		/// <summary>
		/// Focuse the current textarea.
		/// </summary>
		public void focus() {
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}
		private float focusTime = 0;
		private bool willFocus = false;
		private bool willUnFocus = false;
		/// <summary>
		/// UnFocus the current textfield
		/// </summary>
		public void unFocus() {
			try {
				GUI.FocusControl("__root__");
				if(GUI.GetNameOfFocusedControl() == "__root__") {
					willUnFocus = false;
				} else {
					willUnFocus = true;
				}
			} catch(System.Exception) { willUnFocus = true; }
		}
		/// <summary>
		/// Determines if the textarea has focus.
		/// </summary>
		/// <returns><c>true</c> if this instance has focus; otherwise, <c>false</c>.</returns>
		public bool hasFocus() {
			return (GUI.GetNameOfFocusedControl().Equals(variableName));
		}
		bool hasLabel = false;
		bool lastHasFocus = false;
		bool isEditMode = false;
		bool willActivate = false;
		/// <summary>
		/// Update the specified position.
		/// </summary>
		/// <param name="newPosition">Position.</param>
		public override void updatePosition(Vector2 newPosition) {
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff, true);
		}
		/// <summary>
		/// Updates this text element by a position diff.
		/// </summary>
		/// <param name="animPositionDiff">Anim position diff.</param>
		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false) {
			if(!selfCalling) {
				base.updatePositionDiff(animPositionDiff);
			}
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			textareaRect.x += animPositionDiff.x;
			textareaRect.y += animPositionDiff.y;
		}
		private string newValue;
		/// <summary>
		/// Draw this instance.
		/// </summary>
		internal override void draw() {
			beforeDraw();
			if(hasLabel) {
				GUI.Label(labelRect, label, labelStyle);
			}
			if(iGUIRoot.isTouchDevice) {
				if(readOnly) {
					GUI.Label(textareaRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			} else if(readOnly) {
				iGUIRoot.useLayout = true;
				GUI.SetNextControlName(variableName);
				GUI.TextArea(textareaRect, value, style);
				base.draw();
				lastHasFocus = false;
				return;
			}
			bool focus = false;
			if(iGUIRoot.isTouchDevice && !Application.isEditor) {
				if(!isEditMode) {
					if(willActivate && !iGUIRoot.isiPhoneKeyboardActive) {
						iGUIRoot.openiPhoneKeyboard(value, false, true, false);
						willActivate = false;
						isEditMode = true;
					}
					if(GUI.Button(textareaRect, value, style) && isTapped) {
						if(iGUIRoot.isiPhoneKeyboardActive) {
							iGUIRoot.isiPhoneKeyboardActive = false;
							willActivate = true;
						} else {
							iGUIRoot.openiPhoneKeyboard(value, false, true, false);
							isEditMode = true;
						}
					}
					base.draw();
					focus = false;
					lastHasFocus = false;
					return;
				} else {
					if(iGUIRoot.isiPhoneKeyboardDone) {
						isEditMode = false;
					} else {
						newValue = iGUIRoot.iPhoneKeyboardText;
						focus = true;
						if(!newValue.Equals(value)) {
							value = newValue;
							executeEvent("ValueChange");
							if(valueChangeCallback != null) {
								valueChangeCallback(this);
							}
							executeActions(onValueChange);
						}
					}
				}
			}
			GUI.SetNextControlName(variableName);
			iGUIRoot.useLayout = true;
			if(maxLength > 0) {
				newValue = GUI.TextArea(textareaRect, value, style);
				if(newValue.Length > maxLength) {
					if(value.Length > maxLength)
						newValue = value.Substring(0, maxLength);
					else
						newValue = value;
					e.Use();
				}
			} else {
				newValue = GUI.TextArea(textareaRect, value, style);
			}
			if(willFocus) {
				if(focusTime < iGUIRoot.realtimeSinceStartup) {
					GUI.FocusControl(variableName);
					iGUIRoot.moveCursorRight();
					willFocus = false;
				}
			}
			if(!iGUIRoot.isTouchDevice || Application.isEditor) {
				focus = hasFocus();
			}
			if(!newValue.Equals(value)) {
				value = newValue;
				if(isEditMode) {
					iGUIRoot.iPhoneKeyboardText = value;
				}
				executeEvent("ValueChange");
				if(valueChangeCallback != null) {
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}
			if(focus) {
				if(e != null) {
					if(e.type == EventType.KeyUp && e.keyCode == KeyCode.Tab) {
						executeEvent("TabKey");
						if(tabKeyCallback != null) {
							tabKeyCallback(this);
						}
						executeActions(onTabKey);
					}
				}
			}
			if(lastHasFocus && !focus) {
				executeEvent("Blur");
				if(blurCallback != null) {
					blurCallback(this);
				}
				executeActions(onBlur);
			} else if(focus && !lastHasFocus) {
				executeEvent("Focus");
				if(focusCallback != null) {
					focusCallback(this);
				}
				executeActions(onFocus);
			}
			lastHasFocus = focus;
			if(isEditMode) {
				if(!focus) {
					this.focus();
				}
			}
			if(willUnFocus) {
				unFocus();
			}
			base.draw();
		}
		/// <summary>
		/// Sets the size of the font.
		/// </summary>
		/// <param name="labelFontSize">Label font size.</param>
		/// <param name="fontSize">Font size.</param>
		public void setDynamicFontSize(float labelFontSize, float fontSize) {
			labelDynamicFontSize = labelFontSize;
			dynamicFontSize = fontSize;
			if(root.dynamicFontResizing) {
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			} else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
				style.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}
		/// <summary>
		/// Sets the value. Calling this method will trigger valueChangeCallback.
		/// </summary>
		/// <param name="value">Value.</param>
		public void setValue(string value) {
			this.value = value;
			executeEvent("ValueChange");
			if(valueChangeCallback != null) {
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
		/// <summary>
		/// Gets the highlighted text. If the textarea is not on focus, it will return empty string.
		/// </summary>
		/// <returns>The highlighted text.</returns>
		public string getHighlightedText() {
			if(hasFocus()) {
				return iGUIRoot.getHighlightedText();
			}
			return "";
		}
		/// <summary>
		/// Selects all texts in the current textarea, if it is on focus.
		/// </summary>
		public bool selectAll() {
			try {
				if(hasFocus()) {
					TextEditor editor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
					if(editor != null) {
						editor.SelectAll();
						return true;
					}
				}
			} catch { }
			return false;
		}
	}
}
