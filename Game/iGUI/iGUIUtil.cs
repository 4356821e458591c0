using UnityEngine;

namespace iGUI{
public class iGUIUtil{		
	/// <summary>
	/// Shared by all 2D sliders. It holds the grab point inside the thumb between MouseDown and the
	/// drags that follow.
	/// </summary>
	static Vector2 offset;
    static int slider2Dhash = -1207947501;

    /// <summary>
    /// Converts to HSV with hue in sextants, not degrees. Pure blue (0,0,1) gives max=b, chroma=1,
    /// hue=(0-0)/1+4 = 4.
    /// </summary>
    public static Vector3 rgbToHsv(Color rgb)
    {
        float max = Mathf.Max(Mathf.Max(rgb.r, rgb.g), rgb.b);
        float min = Mathf.Min(Mathf.Min(rgb.r, rgb.g), rgb.b);
        float chroma = max - min;


        float hue = 0;          // h
        float saturation = 0;   // s
        float value = 0;        // v

        // Hue
        if (chroma == 0)
        {
            hue = 0;
        }
        else
        {
            if (max == rgb.r)
            {
                // C# % keeps the sign, so a negative quotient stays negative here and is lifted by
                // the +6 below. Red (1,0,0.5) gives -0.5, which becomes 5.5.
                hue = ((rgb.g - rgb.b) / chroma) % 6;
            }
            else if (max == rgb.g)
            {
                hue = ((rgb.b - rgb.r) / chroma) + 2;
            }
            else
            {
                hue = ((rgb.r - rgb.g) / chroma) + 4;
            }
        }

        // Value

        value = max;

        // Saturation

        if (chroma == 0 || value == 0)
        {
            saturation = 0;
        }
        else
        {
            saturation = chroma / value;
        }

        if (hue < 0)
        {
            hue += 6;
        }

        return new Vector3(hue, saturation, value); // H: [0, 6],    S: [0, 1],   V: [0, 1]
    }
    static void swap(ref float f1, ref float f2)
    {
        float temp = f1;
        f1 = f2;
        f2 = temp;
    }
    public static Vector2 slider2D(Rect rect, Vector2 value, Vector2 max, Vector2 min, GUIStyle bgStyle, GUIStyle thumbStyle)
    {
		//if styles are not specified I am returning the same value
        if (bgStyle == null)
        {
            return value;
        }
        if (thumbStyle == null)
        {
            return value;
        }
        
			// The same hash is used for every call, so each 2D slider takes its id from its order
			// among controls in this OnGUI pass.
			int id = GUIUtility.GetControlID(slider2Dhash, FocusType.Native);

        //if negative or opposite order then I swap their places
        if (max.x < min.x)
        {
            swap(ref max.x, ref min.x);
        }
        if (max.y < min.y)
        {
            swap(ref max.y, ref min.y);
        }
        float scaleX;
        float scaleY;
        Rect thumbPos;


        // Pixels per unit of value. If max equals min on an axis this divides by zero and the
        // scale becomes infinite.
        scaleX = (rect.width - (bgStyle.padding.right + bgStyle.padding.left)) / (max.x - min.x);
        scaleY = (rect.height - (bgStyle.padding.top + bgStyle.padding.bottom)) / (max.y - min.y);

        // thumb box position and preferences
        float thumbWidth = thumbStyle.fixedWidth != 0 ? thumbStyle.fixedWidth : thumbStyle.padding.horizontal;
        float thumbHeight = thumbStyle.fixedHeight != 0 ? thumbStyle.fixedHeight : thumbStyle.padding.vertical;
        // Centres the thumb on the value. With rect.x=0, left padding 5, min 0, scale 10, value 3
        // and thumb width 14, the thumb x is 30-7+5 = 28.
        thumbPos = new Rect(rect.x + value.x * scaleX - thumbWidth / 2 + bgStyle.padding.left - min.x * scaleX,
                            rect.y + value.y * scaleY - thumbHeight / 2 + bgStyle.padding.top - min.y * scaleY, thumbWidth, thumbHeight);


        //Validating events
        Event evt = Event.current;
        switch (evt.GetTypeForControl(id))
        {
            case EventType.MouseDown:
                if (rect.Contains(evt.mousePosition))
                {
                    GUIUtility.hotControl = id;

                    // if clicked on thumb then we report the event and we get the offset of the mouse
                    // then we move the thumb of the same amount when dragging

                    if (thumbPos.Contains(evt.mousePosition))
                    {
                        offset = new Vector2(evt.mousePosition.x - thumbPos.x, evt.mousePosition.y - thumbPos.y);

                        // Otherwise I set the offset to the centre of the thumb, its pivot point,
                        // and also change the current value of the slider based on the variables
					
                    }
                    else
                    {
                        //the mouse is placed on the center of the thumb
						
                        offset = new Vector2(thumbWidth / 2, thumbHeight / 2);
                        value.x = (evt.mousePosition.x - rect.x - offset.x + thumbWidth / 2 - bgStyle.padding.left) / scaleX + min.x;
                        value.y = (evt.mousePosition.y - rect.y - offset.y + thumbHeight / 2 - bgStyle.padding.top) / scaleY + min.y;
                        value.x = Mathf.Clamp(value.x, min.x, max.x);
                        value.y = Mathf.Clamp(value.y, min.y, max.y);

                    }
                    // Consumes the click so no other control under the same rect handles it.
                    Event.current.Use();
                }
                break;

            case EventType.MouseUp:

                // Releases capture only when this slider owns it, so another control's hot state
                // is left alone.
                if (GUIUtility.hotControl == id)
                {
                    GUIUtility.hotControl = 0;
                }
                break;

            case EventType.MouseDrag:

                // same as mouse down
                if (GUIUtility.hotControl == id)
                {
                    value.x = (evt.mousePosition.x - rect.x + thumbWidth / 2 - offset.x - bgStyle.padding.left) / scaleX + min.x;
                    value.y = (evt.mousePosition.y - rect.y + thumbHeight / 2 - offset.y - bgStyle.padding.top) / scaleY  + min.y;

                    //not allowing user to modify values out of bounds
                    value.x = Mathf.Clamp(value.x, min.x, max.x);
                    value.y = Mathf.Clamp(value.y, min.y, max.y);

                }
                break;

            case EventType.Repaint:

                //drawing the elements with colors 'coz here the styling shows into the screen
                bgStyle.Draw(rect, GUIContent.none, id);
                thumbStyle.Draw(thumbPos, GUIContent.none, id);
                break;
        }
        return value;
    }
	
	/// <summary>
	/// Scales the position about the pivot and the size about the rect's own corner.
	/// </summary>
	public static Rect scaleRect(Rect source, Vector2 pivot, float scale){
		Vector2 newPos = scalePoint(new Vector2(source.x, source.y), pivot, scale);
		source.x = newPos.x; source.y = newPos.y;
		source.width = scale*source.width;
		source.height = scale*source.height;
		return source;
	}
	
	public static Vector2 scalePoint(Vector2 source, Vector2 pivot, float scale){
		return (source-pivot)*scale + pivot;
	}	
	
	public static Vector2 descalePoint(Vector2 source, Vector2 pivot, float scale){
		// Inverse of scalePoint. A scale of zero gives infinities.
		return (source-pivot)*(1/scale) + pivot;
	}
}
}
