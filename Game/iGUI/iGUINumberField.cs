/*
 * A numeric text field with an optional label to its left. It keeps a float value in step with the
 * text in strValue. On each GUI event, draw formats the text with the chosen separators and draws
 * it: read-only, as a tap-to-open native numeric keyboard on touch builds, or as a TextField. It
 * then parses the edit and reverts text it cannot accept. Changes, Enter, Tab, focus and blur are
 * each reported three ways: executeEvent, a delegate, then the action array. afterInit must run
 * first, because it sets the separators, decimal count and initial text that draw relies on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI{
	public class iGUINumberField : iGUIElement {
		//Event Callbacks
		public iGUIAction[]	onFocus					= new iGUIAction[0];
		public iGUIAction[]	onBlur					= new iGUIAction[0];
		public iGUIAction[]	onEnterKey				= new iGUIAction[0];
		public iGUIAction[]	onTabKey				= new iGUIAction[0];
		public iGUIAction[]	onValueChange			= new iGUIAction[0];
		
		/// <summary>
		/// These delegates are set from code only and are not saved. Each is called with this field
		/// after executeEvent and before the matching actions.
		/// </summary>
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback focusCallback		= null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback blurCallback		= null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback enterKeyCallback	= null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback tabKeyCallback		= null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback valueChangeCallback= null;

		public GUIStyle		style				= null;
		public GUIStyle		labelStyle			= null;
		/// <summary>
		/// A value of 0 means no label. Values up to 1 are a fraction of the width (0.4 of 200 px
		/// gives an 80 px label), and larger values are pixels.
		/// </summary>
		public float		labelWidth			= 0.4f;
		public bool			readOnly			= false;
		public float		value				= 0;
		/// <summary>
		/// Only values above 0 are passed to TextField as a character limit.
		/// </summary>
		public int			maxLength			= -1;
		/// <summary>
		/// Text parsing outside [minValue, maxValue] is reverted or held; value itself never leaves
		/// the range by typing.
		/// </summary>
		public float		maxValue			= 32000;
		public float		minValue			= -32000;
		public bool			allowDecimals		= true;
		/// <summary>
		/// A .NET numeric format string; refreshStyle forces "0" when allowDecimals is false.
		/// </summary>
		public string		format				= "0.00";
		/// <summary>
		/// Each separator must be a single character, otherwise the defaults '.' and ',' are used.
		/// </summary>
		public string		decimalSeparator	= ".";
		public string		thousandSeparator	= ",";
		public float		labelDynamicFontSize= 0f;
		public float		dynamicFontSize		= 0f;

		[NonSerialized]
		public string		strValue			= "";
		/// <summary>
		/// The formatted text at the start of the current draw, restored when an edit is rejected.
		/// </summary>
		string				originalStrValue	= "";

		bool				hasLabel			= false;
		/// <summary>
		/// Kept across draws, so value is only overwritten when a parse has produced a new number.
		/// </summary>
		float				newValue;
		Rect				labelRect;
		Rect				textboxRect;
		bool				isEditMode			= false;
		bool				willActivate		= false;
		float				focusTime			= 0f;
		bool				willFocus			= false;
		bool				willUnFocus			= false;
		bool				focused				= false;
		bool				lastHasFocus		= false;
		/// <summary>
		/// Lets draw spot value set from outside and rebuild the text from it.
		/// </summary>
		float				lastValue;
		/// <summary>
		/// Counts the dot as well as the digits: "0.00" gives 3.
		/// </summary>
		int					decimalPlaces		= 0;
		char				decimalSeparatorChar= '\0';
		char				thousandSeparatorChar= '\0';
		bool				isTouchDevice		= false;

		public iGUINumberField(){
		}

		void Start(){
			// Excludes the editor, so play mode there uses the keyboard path even when
			// iGUIRoot.isTouchDevice is set. The read-only branch in draw still checks
			// iGUIRoot.isTouchDevice.
			isTouchDevice = iGUIRoot.isTouchDevice && !Application.isEditor;
		}

		public override List<string> getEventNames(){
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("EnterKey");
			eventNames.Add("TabKey");
			eventNames.Add("ValueChange");
			return eventNames;
		}

		public void setLabelWidth(float labelWidth){
			this.labelWidth = labelWidth;
			refreshRect();
		}

		public override void refreshStyle(){
			// A fixed-height style overrides the layout height.
			if(style != null && style.fixedHeight > 0){
				this.positionAndSize.height = style.fixedHeight;
			}

			if(!allowDecimals) format = "0";

			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}

		public override void onCreate(){
			base.onCreate();
			style = iGUIElement.getCopyStyle(style, "textField");
			labelStyle = iGUIElement.getCopyStyle(labelStyle, "label");

			// When x, y, width and height are all 0.5, width and height become 1.
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)){
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
		}

		public override void refreshRect(){
			base.refreshRect();

			if(labelWidth > 0){
				hasLabel = true;
				this.labelRect = rect;
				this.textboxRect = rect;

				float f = this.labelWidth;
				// Example: a labelWidth of 0.4 with a 200 px rect gives an 80 px label; the
				// textbox then starts 80 px right and is 120 px wide.
				if(this.labelWidth <= 1) f = rect.width * this.labelWidth;
				int lw = Mathf.RoundToInt(f);

				labelRect.width = lw;
				
				textboxRect.width-= lw;
				textboxRect.x+= lw;

				// Centres a label iGUIRoot.labelHeight tall on the field: a 30 px field with a 20
				// px label moves the label down 5 px.
				labelRect.y-= (iGUIRoot.labelHeight - labelRect.height)*0.5f;
				labelRect.height = iGUIRoot.labelHeight;

			}
			else{
				hasLabel = false;
				this.textboxRect = rect;
			}

			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		protected override void afterInit(){
			initActions(onFocus);
			initActions(onBlur);
			initActions(onEnterKey);
			initActions(onTabKey);
			initActions(onValueChange);

			// Format and separators must be set before the first text is built from value.
			setFormat(format);
			setDecimalSeparator(decimalSeparator);
			setThousandSeparator(thousandSeparator);

			this.strValue = value.ToString(format);
			this.originalStrValue = strValue;
			this.lastValue = value;
		}

		public void focus(){
			// Focus is deferred by 0.2 s; draw applies it once that time has passed.
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}
		public void unFocus(){
			try{
				// Hands keyboard focus to a control named "__root__". If focus did not move, or an
				// exception occurs, willUnFocus makes draw try again next time.
				GUI.FocusControl("__root__");
				if(GUI.GetNameOfFocusedControl() == "__root__"){
					willUnFocus = false;
				}
				else{
					willUnFocus = true;
				}
			}catch(Exception){willUnFocus = true;}
		}
		public bool hasFocus(){
			// Relies on draw naming the TextField with variableName through SetNextControlName.
			return GUI.GetNameOfFocusedControl().Equals(variableName);
		}

		public override void updatePosition(Vector2 newPosition){
			base.updatePosition(newPosition);

			// selfCalling is true so the base shift is not applied a second time. Only the label
			// and textbox rects move by animPositionDiff.
			this.updatePositionDiff(animPositionDiff, true);
		}

		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false){
			if(!selfCalling){
				base.updatePositionDiff(animPositionDiff);
			}

			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			textboxRect.x += animPositionDiff.x;
			textboxRect.y += animPositionDiff.y;
		}

		public void setDecimalSeparator(string separator){
			if(separator.Length == 1){
				decimalSeparatorChar = separator[0];
			}
			else{
				decimalSeparatorChar = '.';
			}
		}

		public void setThousandSeparator(string separator){
			if(separator.Length == 1){
				thousandSeparatorChar = separator[0];
			}
			else{
				thousandSeparatorChar = ',';
			}
		}

		internal override void draw(){
			beforeDraw();

			// When value was changed from outside since the last draw, the text is rebuilt from
			// it.
			if(lastValue != value) strValue = value.ToString(format);

			// Display separators are applied here, and every exit path undoes them with
			// unFormatStr.
			strValue = formatStr(strValue);
			originalStrValue = strValue;

			if(iGUIRoot.isTouchDevice){
				if(readOnly){
					if(hasLabel) GUI.Label (labelRect, label, labelStyle);
					GUI.Label(textboxRect, strValue, style);

					base.draw();

					lastHasFocus = false;

					strValue = unFormatStr(strValue);
					return;
				}
			}
			else{
				// Read-only on desktop still draws a named TextField but discards its result. The
				// text can then take focus but cannot be changed.
				if(readOnly){
					iGUIRoot.useLayout = true;

					if(hasLabel) GUI.Label (labelRect, label, labelStyle);

					GUI.SetNextControlName(variableName);
					GUI.TextField(textboxRect, strValue, style);

					base.draw();

					lastHasFocus = false;
					strValue = unFormatStr(strValue);
					return;
				}
			}

			

			if(!isTouchDevice){
				focused = hasFocus();
				if(allowDecimals){
					if(focused && iGUIElement.e.isKey){
						// Letters and the thousands separator are consumed before the TextField
						// sees the keystroke.
						if(iGUIElement.e.character >= 'a' && iGUIElement.e.character <= 'z'
							|| iGUIElement.e.character >= 'A' && iGUIElement.e.character <= 'Z'
							|| iGUIElement.e.character == this.thousandSeparatorChar){
							
							iGUIElement.e.Use();
						}
					}
				}
				else{
					if(focused && iGUIElement.e.isKey){
						// Without decimals the decimal separator is blocked as well.
						if(iGUIElement.e.character >= 'a' && iGUIElement.e.character <= 'z'
							|| iGUIElement.e.character >= 'A' && iGUIElement.e.character <= 'Z'
							|| iGUIElement.e.character == this.thousandSeparatorChar
							|| iGUIElement.e.character == this.decimalSeparatorChar
							){
							
							iGUIElement.e.Use();
						}
					}
				}
			}
			else{
				// On touch, the field is a button until it enters edit mode. A tap while another
				// keyboard is open closes that keyboard and sets willActivate, so the next draw
				// opens one for this field.
				if(!this.isEditMode){
					if(willActivate && !iGUIRoot.isiPhoneKeyboardActive){
						iGUIRoot.openiPhoneNumericKeyboard(this.strValue);
						willActivate = false;
						this.isEditMode = true;
					}
					if(hasLabel) GUI.Label (labelRect, label, labelStyle);
					if(GUI.Button(textboxRect, strValue, style) && isTapped){
						if(iGUIRoot.isiPhoneKeyboardActive){
							iGUIRoot.isiPhoneKeyboardActive = false;
							willActivate = true;
						}
						else{
							iGUIRoot.openiPhoneNumericKeyboard(this.strValue);
							this.isEditMode = true;
						}
					}

					base.draw();

					focused = false;
					lastHasFocus = false;

					strValue = unFormatStr(strValue);
					return;
				}
				else{
					// When the native keyboard finishes, edit mode ends and the text is rebuilt
					// from value; otherwise the keyboard's text is mirrored here.
					if(iGUIRoot.isiPhoneKeyboardDone){
						this.isEditMode = false;
						strValue = formatStr(value.ToString(format));
					}
					else{
						strValue = iGUIRoot.iPhoneKeyboardText;
						this.focused = true;
					}
				}
			}

			if(hasLabel) GUI.Label (labelRect, label, labelStyle);
			GUI.SetNextControlName(variableName);
			iGUIRoot.useLayout = true;
			if(maxLength > 0){
				strValue = GUI.TextField(this.textboxRect, strValue, maxLength, style);
			}
			else{
				strValue = GUI.TextField(this.textboxRect, strValue, style);
			}

			
			// Applies a pending focus() once its delay has passed and moves the cursor right. On
			// touch it also enters edit mode with the numeric keyboard.
			if(willFocus && focusTime < iGUIRoot.realtimeSinceStartup){
				GUI.FocusControl(this.variableName);
				iGUIRoot.moveCursorRight();
				willFocus = false;

				if(isTouchDevice){
					this.isEditMode = true;
					iGUIRoot.openiPhoneNumericKeyboard(strValue);
				}
			}

			if(!isTouchDevice) focused = hasFocus();
			// Spaces are removed. Only one leading zero is dropped per draw, so "007" becomes
			// "07".
			strValue = strValue.Replace(" ", "");

			if(strValue.StartsWith("00")){
				strValue = strValue.Remove(0,1);
			}

			// An empty field or a lone "-" counts as 0 but keeps its text, so a negative number
			// can still be typed.
			if(strValue == "" || strValue == "-"){
				newValue = 0;
			}
			else if(!allowDecimals){
				int i;
				// "1,234" parses to 1234. Unparsable text reverts. Out-of-range text that more digits
				// may still bring into range ("1" on the way to "15" with minValue 10) is kept and
				// value waits; text they only take further out reverts.
				if(int.TryParse(unFormatStr(strValue).Replace(",",""), out i)){
					if(i >= minValue && i <= maxValue){
						newValue = i;
						
						// Accepted integer text is rewritten from the parsed number: with format
						// "0", typing "1,234" becomes "1234".
						strValue = formatStr(this.newValue.ToString(this.format));
					}
					else if(i < 0 ? i < minValue : i > maxValue){
						strValue = this.originalStrValue;
					}
				}
				else{
					strValue = this.originalStrValue;
				}
			}
			else{
				float f;
				string filteredStrValue = this.unFormatStr(this.strValue);

				// The decimal part may not be longer than the format allows. With "0.00",
				// decimalPlaces is 3: "1.25" gives 4 - 1 = 3 and is accepted, while "1.255" gives
				// 4 and reverts.
				int idx = filteredStrValue.IndexOf('.');
				if(idx < 0 || filteredStrValue.Length - idx <= this.decimalPlaces){
					// Unlike the integer path, successfully parsed text is left as typed rather
					// than rewritten.
					if(float.TryParse(filteredStrValue.Replace(",",""), out f)){
						if(f >= minValue && f <= maxValue){
							newValue = f;
						}
						else if(f < 0 ? f < minValue : f > maxValue){
							strValue = this.originalStrValue;
						}
					}
					else{
						strValue = this.originalStrValue;
					}
				}
				else{
					strValue = this.originalStrValue;
				}
			}

			if(isEditMode){
				// In edit mode the corrected text is pushed back to the native keyboard.
				iGUIRoot.iPhoneKeyboardText = strValue;
			}

			// Fires only when the parse produced a number different from the current value.
			if(newValue != this.value){
				value = newValue;

				executeEvent("ValueChange");
				if(valueChangeCallback != null){
					valueChangeCallback(this);
				}
				
				executeActions(onValueChange);
			}
			
			// Return unfocuses the field and then fires EnterKey. Tab fires TabKey but leaves
			// focus as it is.
			if(focused && e != null && e.type == EventType.KeyUp){
				if(e.keyCode == KeyCode.Return){
					unFocus();

					executeEvent("EnterKey");
					if(enterKeyCallback != null){
						enterKeyCallback(this);
					}
					
					executeActions(onEnterKey);
				}
				else if(e.keyCode == KeyCode.Tab){
					executeEvent("TabKey");
					if(tabKeyCallback != null){
						tabKeyCallback(this);
					}
					
					executeActions(onTabKey);
				}
			}	

			// On blur the text is rebuilt from value, discarding partial or out-of-range text
			// still shown.
			if(this.lastHasFocus && !this.focused){
				strValue = this.formatStr(this.value.ToString(this.format));
				executeEvent("Blur");
				if(blurCallback != null){
					blurCallback(this);
				}
				
				executeActions(onBlur);
			}
			else if(this.focused && !this.lastHasFocus){
				executeEvent("Focus");
				if(focusCallback != null){
					focusCallback(this);
				}
				
				executeActions(onFocus);				
			}

			lastHasFocus = focused;

			// During native keyboard editing, focus is requested again whenever it is lost.
			if(isEditMode && !focused){
				focus();
			}

			if(willUnFocus){
				unFocus();
			}

			// Restores the unformatted form that strValue keeps between draws.
			strValue = unFormatStr(strValue);
			this.lastValue = value;

			base.draw();
		}

		/// <summary>
		/// '_' is a placeholder so the two separators can swap. With decimal ',' and thousands '.',
		/// "1,234.50" becomes "1_234.50", then "1_234,50", then "1.234,50". unFormatStr reverses
		/// this.
		/// </summary>
		string formatStr(string str){
			return str.Replace(',', '_').Replace('.', decimalSeparatorChar).Replace('_', thousandSeparatorChar);
		}
		string unFormatStr(string str){
			return str.Replace(thousandSeparatorChar, '_').Replace(decimalSeparatorChar, '.').Replace('_', ',');
		}

		public void setFormat(string format){
			this.format = format;
			if(allowDecimals){
				int i = format.IndexOf('.');
				// "0.00" has its dot at index 1, so decimalPlaces = 4 - 1 = 3.
				decimalPlaces = format.Length - i;
			}
			else{
				decimalPlaces = 0;
			}
		}

		public void setDynamicFontSize(float labelFontSize, float fontSize){
			labelDynamicFontSize = labelFontSize;
			dynamicFontSize = fontSize;
			if(root.dynamicFontResizing){
				// Both fonts scale with the field height: a height of 30 and a fontSize of 0.5
				// give 15.
				labelStyle.fontSize		= 	Mathf.RoundToInt(rect.height*labelFontSize);
				style.fontSize			= 	Mathf.RoundToInt(rect.height*fontSize);
			}
			else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1){
				style.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}

		public void setValue(float value){
			// Fires ValueChange on every call, whether or not the value differs. The text updates
			// on the next draw through lastValue.
			this.value = value;

				executeEvent("ValueChange");
				if(valueChangeCallback != null){
					valueChangeCallback(this);
				}
				
				executeActions(onValueChange);			
		}

		public string getHighlightedText(){
			if(hasFocus()){
				return iGUIRoot.getHighlightedText();
			}
			// Returns an empty string when this field does not have keyboard focus.
			return "";
		}

		public bool selectAll(){
			try{
				if(this.hasFocus()){
					// Selects through the TextEditor state of the focused control. Returns false
					// when the field is not focused, no editor exists, or anything throws.
					TextEditor te = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
					if(te != null){
						te.SelectAll();
						return true;
					}
				}
			}catch{}

			return false;
		}
	}
}
