/*
 * Draws a text field with an optional label to its left, and turns Unity immediate-mode GUI focus,
 * key and text changes into Focus, Blur, EnterKey, TabKey and ValueChange notifications.
 * refreshRect splits the element rect into a label rect and a textbox rect, which
 * updatePositionDiff then moves in step. draw, run on every GUI pass, renders the field, compares
 * the returned text with value and fires handlers. Each notification goes three ways: executeEvent
 * by name, an optional code callback, and the inspector action array. Focus and unfocus requests
 * are flags that later draw passes act on, and on touch devices outside the editor, editing goes
 * through the on-screen keyboard held by iGUIRoot.
 */
using UnityEngine;
using System.Collections.Generic;

namespace iGUI{
    public class iGUITextfield : iGUIElement{
        /// <summary>
        /// Values up to 1 are a fraction of the element width and larger values are pixels; zero or
        /// below means no label. For example, 0.4 on a 300-wide rect gives a 120-pixel label.
        /// </summary>
        public float labelWidth = 0.4f;
        public bool readOnly = false;
        public string value = "";
        /// <summary>
        /// Only values above zero are passed to GUI.TextField as a limit; -1 or 0 means unlimited.
        /// </summary>
        public int maxLength = -1;
        
        public GUIStyle style; 
        public GUIStyle labelStyle; 
        
        private bool hasLabel = false;
        /// <summary>
        /// Focus state from the previous draw pass, so draw can detect Focus and Blur transitions.
        /// </summary>
        private bool lastHasFocus = false;
        /// <summary>
        /// True while the touch keyboard is editing this field.
        /// </summary>
        private bool isEditMode = false;
        /// <summary>
        /// Set when a tap arrives while the keyboard is already active, so the keyboard opens on a
        /// later pass once it reports inactive.
        /// </summary>
        private bool willActivate = false;
        public iGUIAction[] onFocus = new iGUIAction[0];
        public iGUIAction[] onBlur = new iGUIAction[0];
        public iGUIAction[] onEnterKey = new iGUIAction[0];
        public iGUIAction[] onTabKey = new iGUIAction[0];
        public iGUIAction[] onValueChange = new iGUIAction[0];

        [System.NonSerialized][HideInInspector]
        public iGUIEventCallback focusCallback = null;
        [System.NonSerialized][HideInInspector]
        public iGUIEventCallback blurCallback = null;
        [System.NonSerialized][HideInInspector]
        public iGUIEventCallback enterKeyCallback = null;
        [System.NonSerialized][HideInInspector]
        public iGUIEventCallback tabKeyCallback = null;
        [System.NonSerialized][HideInInspector]
        public iGUIEventCallback valueChangeCallback = null;
        
        private string newValue;
        /// <summary>
        /// A focus() request only takes effect once the real time passes this value.
        /// </summary>
        private float focusTime = 0;
        private bool willFocus = false;
        /// <summary>
        /// Set when unFocus could not move focus away; draw retries at the end of each pass.
        /// </summary>
        private bool willUnFocus = false;
        
        /// <summary>
        /// Fractions of rect height used as font sizes when the root has dynamic font resizing on.
        /// </summary>
        public float labelDynamicFontSize = 0;
        public float dynamicFontSize = 0;
        
        private Rect labelRect;
        private Rect textboxRect;
        
        public iGUITextfield() { }
        
        public override List<string> getEventNames(){
            // Appends this control's five event names after the base call and returns the
            // eventNames field.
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
            // A style with a fixed height overrides the layout height.
            if((style != null) && (style.fixedHeight > 0))
                positionAndSize.height = style.fixedHeight;
            setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
        }
        
        public override void onCreate() {
            base.onCreate();
            style = getCopyStyle(style, "textField");
            labelStyle = getCopyStyle(labelStyle, "label");
            
            // Only the exact combination of 0.5 for all four values is widened to width and height
            // 1; anything else is kept.
            if((Mathf.Approximately(positionAndSize.x, 0.5f)) && (Mathf.Approximately(positionAndSize.y, 0.5f)) && 
                    Mathf.Approximately(positionAndSize.width, 0.5f) && (Mathf.Approximately(positionAndSize.height, 0.5f))) {
                positionAndSize.width = 1f;
                positionAndSize.height = 1f;
            }
        }
        
        public override void refreshRect(){
            base.refreshRect();

            if(labelWidth > 0){
                hasLabel = true;
                labelRect = rect;
                textboxRect = rect;
                
                float labelWidthTmp = labelWidth;
                if(labelWidth <= 1){
                    labelWidthTmp = rect.width * labelWidth;
                }
                // Rounding keeps both rects on whole pixels: 0.4 of a 301-wide rect is 120.4, so
                // the label gets 120 and the textbox starts 120 to the right with width 181.
                int tmp = Mathf.RoundToInt(labelWidthTmp);
                labelRect.width = tmp;
                textboxRect.width -= tmp;
                textboxRect.x += tmp;

				// Centres the label vertically at iGUIRoot.labelHeight: a 30-high rect with a
				// labelHeight of 20 moves y down by 5 and sets the height to 20.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;			
				labelRect.height = iGUIRoot.labelHeight;				
			}
			else{
				hasLabel = false;
				textboxRect = rect;
			}
            // Font sizes derive from rect.height, so they are recomputed after every rect change.
            setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
        }
 
        protected override void afterInit() {
            initActions(onFocus);
            initActions(onBlur);
            initActions(onEnterKey);
            initActions(onTabKey);
            initActions(onValueChange);
        }
        
        public void focus() {
            // Focus is applied 0.2 seconds later by draw, not immediately.
            focusTime = iGUIRoot.realtimeSinceStartup+0.2f;
            willFocus = true;
        }
        
        public void unFocus() {
            try {
                // If the focused control name does not read back as "__root__", or the GUI call
                // throws, willUnFocus stays set so draw keeps retrying.
                GUI.FocusControl("__root__");
                if(GUI.GetNameOfFocusedControl() == "__root__") {
                    willUnFocus = false;
                }
                else {
                    willUnFocus = true;
                }
            }
            catch (System.Exception) {
                willUnFocus = true;
            }
        }

        public bool hasFocus() {
            // Focus is matched by the name that draw passes to SetNextControlName, so it depends
            // on variableName being unique among controls.
            return GUI.GetNameOfFocusedControl().Equals(variableName);
        }
        
        public override void updatePosition(Vector2 newPosition) {
            base.updatePosition(newPosition);
            // Passes selfCalling as true so only the label and textbox rects are shifted, without
            // applying the base shift a second time.
            updatePositionDiff(animPositionDiff, true);
        }
        
        public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false) {
            if(!selfCalling) {
                base.updatePositionDiff(animPositionDiff, false);
            }
            // The sub-rects are computed once in refreshRect, so they have to move with the
            // element or they would be drawn at the old place.
            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;       
            
            textboxRect.x += animPositionDiff.x;
            textboxRect.y += animPositionDiff.y;     
        }  
        
        internal override void draw(){
            beforeDraw();
                    
            if(hasLabel)
                GUI.Label(labelRect, label, labelStyle);
                
            // Read-only fields return early: touch devices show a plain label, and others show a
            // TextField whose returned text is ignored. No notifications fire, and lastHasFocus is
            // reset.
            if(iGUIRoot.isTouchDevice){
                if(readOnly) {
                    GUI.Label(textboxRect, value, style);
                    base.draw();
                    lastHasFocus = false;
                    return;
                }
            } else {
                 if(readOnly){
                    iGUIRoot.useLayout = true;
                    GUI.SetNextControlName(variableName);
                    GUI.TextField(textboxRect, value, style);
                    base.draw();
                    lastHasFocus = false;
                    return;
                }
            }
            

            bool hasFocusNow = false;

            // On a real touch device, a field that is not being edited is drawn as a button, and a
            // tap on it opens the keyboard.
            if(iGUIRoot.isTouchDevice && !Application.isEditor){
                if(isEditMode == false){
                    if(willActivate && !iGUIRoot.isiPhoneKeyboardActive){
                        iGUIRoot.openiPhoneKeyboard(value, false, false, false);
                        willActivate = false;
                        isEditMode = true;
                    }

                    // A press counts only when isTapped also holds; if the keyboard is busy, it is
                    // marked inactive and opening waits for a later pass through willActivate.
                    if(GUI.Button(textboxRect, value, style) && this.isTapped){
                        if(iGUIRoot.isiPhoneKeyboardActive){
                            iGUIRoot.isiPhoneKeyboardActive = false;
                            willActivate = true;
                        }
                        else{
                            iGUIRoot.openiPhoneKeyboard(value, false, false, false);
                            isEditMode = true;
                        }
                    }
					base.draw();
                    hasFocusNow = false;
					lastHasFocus = false;
                    return;
                }
                else{
                    // While editing, keyboard text is copied into value and the field counts as
                    // focused until the keyboard reports done.
                    if(iGUIRoot.isiPhoneKeyboardDone){
                        isEditMode = false;
                    }
                    else{
                        newValue = iGUIRoot.iPhoneKeyboardText;
                        hasFocusNow = true;
                        if(!newValue.Equals(value)){
                            value = newValue;
                            executeEvent("ValueChange");
                            if(valueChangeCallback != null)
                                valueChangeCallback(this);
                            executeActions(onValueChange);
                        }
                    }
                }
            }
            
            
            // The name has to be set just before the TextField call so FocusControl and hasFocus
            // find this control.
            GUI.SetNextControlName(variableName);
            iGUIRoot.useLayout = true;
            if(maxLength > 0){
                // On iPhone with a length limit, a mouse-down inside the element's absolute rect
                // also opens the keyboard after the field is drawn.
                if(Application.platform == RuntimePlatform.IPhonePlayer){
                    bool isHitted = false;
                    if((iGUIElement.e != null) && (iGUIElement.e.type == EventType.MouseDown)){
                        if((getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI))){
                            isHitted = true;
                        }
                    }
                    newValue = GUI.TextField(textboxRect, value, maxLength, style);
                    if(isHitted){
                        iGUIRoot.openiPhoneKeyboard(value, false, false, false);
                    }
                }
                else{
                    newValue = GUI.TextField(textboxRect, value, maxLength, style);
                }
            }
            else{
                newValue = GUI.TextField(textboxRect, value, style);
            }
            // Deferred focus from focus(): applied once the delay has passed, then the cursor is
            // moved right.
            if(willFocus && (focusTime < iGUIRoot.realtimeSinceStartup)) {
                GUI.FocusControl(variableName);
                iGUIRoot.moveCursorRight();
                willFocus = false;
            }
            // On a real touch device, hasFocusNow was already set by the keyboard branch above.
            if(!iGUIRoot.isTouchDevice || Application.isEditor){
                hasFocusNow = hasFocus();
            }
            // Line breaks are removed before comparing, so the value stays single-line.
            newValue = newValue.Replace(System.Environment.NewLine, "");
            if(!newValue.Equals(value)){
                value = newValue;
                // Keeps the keyboard text in step with edits made through the field.
                if(isEditMode)
                    iGUIRoot.iPhoneKeyboardText = value;
                executeEvent("ValueChange");
                if(valueChangeCallback != null)
                    valueChangeCallback(this);
                executeActions(onValueChange);
            }
            
            // Keys are checked on KeyUp and only while focused; Return requests unfocus before
            // EnterKey fires, and Tab only notifies without moving focus.
            if(hasFocusNow && (iGUIElement.e != null) && (iGUIElement.e.type == EventType.KeyUp)) {
                if(iGUIElement.e.keyCode == KeyCode.Return){
                    unFocus();
                    
                    executeEvent("EnterKey");
                    if(enterKeyCallback != null)
                        enterKeyCallback(this);
                    executeActions(onEnterKey);
                }
                else if(iGUIElement.e.keyCode == KeyCode.Tab){
                    executeEvent("TabKey");
                    if(tabKeyCallback != null)
                        tabKeyCallback(this);
                    executeActions(onTabKey);
                }
            }
                    
            // Blur and Focus fire only on a change compared with the previous pass, so at most one
            // of them fires per pass.
            if(lastHasFocus && !hasFocusNow){
                executeEvent("Blur");
                if(blurCallback != null)
                    blurCallback(this);
                executeActions(onBlur);
            }
            else if((hasFocusNow && !lastHasFocus)) {
                executeEvent("Focus");
                if(focusCallback != null)
                    focusCallback(this);
                executeActions(onFocus);
            }
            
            lastHasFocus = hasFocusNow;
            // While keyboard editing is active, lost GUI focus is requested again.
            if(isEditMode && !hasFocusNow) {
                focus();
            }
            if(willUnFocus) {
                unFocus();
            }
            base.draw();
        }  
        
         public void setDynamicFontSize(float labelFontSize, float fontSize) {
            labelDynamicFontSize = labelFontSize;
            dynamicFontSize = fontSize;
            
            // With dynamic resizing, a 40-high rect and a fontSize of 0.5 give 20. Otherwise, on
            // touch devices with isUnityVersionOver4_0_1 below 1, both sizes are reset to 0.
            if(root.dynamicFontResizing) {
                labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
                style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
            }
            else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
            	style.fontSize = 0;
                labelStyle.fontSize = 0;
            }
        }
        
        public void setValue(string value) {
            // Unlike draw, this fires ValueChange even when the new value equals the old one.
            this.value = value;
            executeEvent("ValueChange");
            if(valueChangeCallback != null)
                valueChangeCallback(this);
            executeActions(onValueChange);
        }
        
        public string getHighlightedText() {
            // Highlighted text is read from the root only while this field holds focus; otherwise
            // the result is empty.
            if(hasFocus()) {
                return iGUIRoot.getHighlightedText();
            }
            else {
                return "";
            }
        }
        
        public bool selectAll() {
            try {
                if(hasFocus()) {
                	// Uses the TextEditor state of the current keyboard control. Any exception, or
                	// no focus, returns false.
                	TextEditor editor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
                	if(editor != null) {
                        editor.SelectAll();
                        return true;
                	}
                }
            }
            catch {}
            return false;
        }
    }
}
