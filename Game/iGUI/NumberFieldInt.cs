using UnityEngine;

namespace iGUI{
	internal class NumberFieldInt{
		public int value = 0;
		public string strValue = "";
		
		public int max = 0, min = 0;
		
		private GUIStyle style;
		
		private string originalStrValue = "";
		
		public NumberFieldInt(GUIStyle style, int min, int max){
			this.min = min;
			this.max = max;
			this.style = style;
		}		
		public void draw(Rect rect){
			// Keeps the text from before this frame so rejected edits can be rolled back.
			originalStrValue = strValue;
			strValue = GUI.TextField(rect, strValue, style);
			int outValue = 0;
			// An empty field is allowed while typing and reads as 0, even when 0 is outside min
			// and max.
			if(strValue == ""){
				value = 0;
			}else{
				if(TryParse(strValue, out outValue)){
					if(outValue >= min && outValue <= max){
						value = outValue;
						// Writing the parsed number back normalises the text, so "007" becomes
						// "7".
						strValue = value.ToString();
					}
					// Text that more digits may still bring into range ("1" on the way to "15" with
					// min 10) is kept and value waits; text they only take further out rolls back.
					else if(outValue < 0 ? outValue < min : outValue > max) strValue = originalStrValue;
				}else{
					strValue = originalStrValue;
				}
			}
		}
		private static bool TryParse(string s, out int result)
		{
		    try {
		        result = int.Parse(s);
		        return true;
		    }
		    catch {}
		    // On failure the out value is -1, but callers only use it when true is returned.
		    result = -1;
		    return false;
		}
		
		public void setValue(int val){
			strValue = val.ToString();
			value = val;
		}
		/// <summary>
		/// Restores the text to the last accepted value once the field loses focus.
		/// </summary>
		public void blurred(){
			setValue(value);
		}
	}
}
