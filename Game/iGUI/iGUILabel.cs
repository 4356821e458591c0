using UnityEngine;

namespace iGUI
{	
	public class iGUILabel : iGUIElement
	{					
		//iGUILabel
		public GUIStyle style;
		public GUIStyle hoverStyle;
		public bool autoCollapseHeight = false;
		
		//Shadows
		private Rect shadowRect;
		public bool dropBasicShadow = false;					
		public Color shadowColor = new Color(0.1f, 0.1f, 0.1f, 0.5f);
		public Vector2 shadowDisplacement = new Vector2(0.1f, 0.1f); //in percentage
	
		//Outline
		private Rect leftOutlineRect;
		private Rect topOutlineRect;
		private Rect rightOutlineRect;
		private Rect bottomOutlineRect;
		public bool basicOutline = false;
		public Color outlineColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);	
		public float outlineThickness = 0.1f;
		private Color origColor; //To store original color

		//Dynamic Features
		public float dynamicFontSize = 0.0f;
		public bool useHover = false;
		
		public override void onCreate () 
		{
			base.onCreate ();
			
			style = getCopyStyle(style, "label");
						
			// When x, y, width and height are all 0.5, the label is widened to full size. The
			// position is left as it is.
			if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) &&
					Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1.0f;
				positionAndSize.height = 1.0f;	
			}
			
            // The hover style starts as a copy of the label style, so both look the same until
            // hoverStyle is edited.
            hoverStyle = new GUIStyle(style);
		}
						
		internal override void draw()
		{
			beforeDraw();	
			
			if(dropBasicShadow)
			{	
				//Save the original color to restore it after drawing the shadow
				origColor = GUI.color;
                	
				Color tempColor = shadowColor;
				// This makes the shadow fade along with the label. For example, a shadow alpha of
				// 0.5 under a GUI alpha of 0.4 draws at 0.2.
				tempColor.a *= origColor.a;
				GUI.color = tempColor;	
				
				GUI.Label(shadowRect, label, style);
				
				//Restore the original color
				GUI.color = origColor;
			}
			
			if(basicOutline)
			{				
				//Save the original color and style to restore them after drawing the outline
				origColor = GUI.color;
				
				Color tempColor = outlineColor;
				Color origStyleColor = style.normal.textColor;
				
				// GUI.color multiplies the text colour, so white text makes the outline come out
				// exactly as outlineColor. The style is kept between frames, so its colour must be
				// restored afterwards.
				style.normal.textColor = Color.white;
				tempColor.a *= origColor.a;
                GUI.color = tempColor;
				
				GUI.Label(leftOutlineRect, label, style);
				GUI.Label(bottomOutlineRect, label, style);
				GUI.Label(topOutlineRect, label, style);
				GUI.Label(rightOutlineRect, label, style);
				
				//Restore the original color and style
				GUI.color = origColor;
				style.normal.textColor = origStyleColor;
			}
						
			if(useHover)
			{					
				//Test if the label is being hovered and if yes, use the other style property
				if(isMouseOver)
				{
		            GUI.Label(rect, label, hoverStyle);
				}
				else
				{
					GUI.Label(rect, label, style);
				}
			}
			else
			{
				//Nothing fancy, just draw it
	            GUI.Label(rect, label, style);	
			}
        
            base.draw();
		}
		
		
		public void setDynamicFontSize(float fontSize)
		{
			dynamicFontSize = fontSize;
			
			if(root.dynamicFontResizing == true)
			{
				//Set the font based on it's height so it will be really dynamic and resizable properly
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
				hoverStyle.fontSize = style.fontSize;
			}
			else if(iGUIRoot.isTouchDevice == true && iGUIRoot.isUnityVersionOver4_0_1 < 1)
			{
				//Since it's a touch device on 4.0.1 Unity prior version prevent an frame-drop issue.
				style.fontSize = 0;
				hoverStyle.fontSize = 0;
			}
		}
		
		public override void refreshRect()
		{
			base.refreshRect();
			
			// Font size must be set before collapseHeight, because CalcHeight measures with it.
			// The shadow and outline rects copy rect, so they come last.
			setDynamicFontSize(dynamicFontSize);
			
			if(autoCollapseHeight == true)
				collapseHeight();
			
			refreshShadowRect();			
			refreshOutlineRects();
		}
		
		public void collapseHeight()
		{
			rect.height = style.CalcHeight(label, rect.width);	
		}
					
		public void setShadowDisplacement(Vector2 displacement)
		{
			shadowDisplacement = displacement;
			
			refreshShadowRect();
		}
		
        private void refreshShadowRect()
		{
			shadowRect = rect;
			
			//Now, the set it to be size of one character of the label for move it in X or Y position
			float valueToCalcCharSize = style.CalcHeight(new GUIContent("A"), 100.0f);
						
			shadowRect.x += inputValueToRectValue(valueToCalcCharSize, shadowDisplacement.x);
			shadowRect.y += inputValueToRectValue(valueToCalcCharSize, shadowDisplacement.y);
		}
		
		public void setOutlineThickness(float thickness)
		{
			outlineThickness = thickness;
			refreshOutlineRects();
		}		
		
		private void refreshOutlineRects()
		{
			leftOutlineRect = rect;
			rightOutlineRect = rect;
			topOutlineRect = rect;
			bottomOutlineRect = rect;
			
			//Now, the set it to be size of one character of the label for resize each outline rectangle
			float valueToCalcCharSize = style.CalcHeight(new GUIContent("A"), 100.0f);
			float finalAddRemoveOffSet = inputValueToRectValue(valueToCalcCharSize, outlineThickness);
									
			//Create a rect like a sort of border around the original label rect
			leftOutlineRect.x -= finalAddRemoveOffSet;
					
			rightOutlineRect.x += finalAddRemoveOffSet;
						
			topOutlineRect.y -= finalAddRemoveOffSet;
						
			bottomOutlineRect.y += finalAddRemoveOffSet;
		}
		
		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			
			updatePositionDiff(animPositionDiff, true);
			refreshShadowRect();
			refreshOutlineRects();
		}
		
		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
		{
			// Passing true skips the base call, for callers that have already moved the rect.
			if(selfCalling == false)
				base.updatePositionDiff(animPositionDiff, false);
			
			refreshShadowRect();
			refreshOutlineRects();
		}
	}
}
