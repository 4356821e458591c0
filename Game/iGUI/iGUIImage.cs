/*
 * Draws an image, or a hover image under the mouse, and turns mouse or touch presses into click
 * and double-click notifications. A press inside the rect claims the hot control, and only the
 * release of that same press inside the rect fires anything. Each notification fires the named
 * event, then the optional callback, then the configured action list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public Texture hoverImage;
		public ScaleMode scaleMode;
		
		
		int id;
		Vector2 clickStartPosition;
		
		public iGUIAction[] onClick = new iGUIAction[0];
		public iGUIAction[] onDoubleClick = new iGUIAction[0];
		
		[System.NonSerialized][HideInInspector]
		public iGUIEventCallback clickCallback = null;
		
		[System.NonSerialized][HideInInspector]
		public iGUIEventCallback doubleClickCallback = null;
		
		public bool fireClickEventOnDoubleClick = true;
		public bool consumeClicks = false;
		public bool ignoreClicks = false;
		public bool alpha = true;
		public float aspectRatio = 0f;
		float lastClickTime = -10;
		float clickBetweenTime = 0.3f;
		
		public override void onCreate ()
		{
			base.onCreate ();
			
			// When position and size are all 0.5, the element is enlarged to a width and height of
			// 1.
			if (Mathf.Approximately (positionAndSize.x, 0.5f) && Mathf.Approximately (positionAndSize.y, 0.5f) && Mathf.Approximately (positionAndSize.width, 0.5f) && Mathf.Approximately (positionAndSize.height, 0.5f)) 
			{
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
			
			// Outside play mode an image with no texture gets the logo texture and an empty label,
			// so it stays visible in the editor.
			if(!Application.isPlaying&&image==null)
			{
				image=iGUIRoot.getTexture("iGUILogoTransparent");
				label.text="";
			}
		}
		
		public override List<string> getEventNames ()
		{
			// Adds both names to the inherited eventNames field after the base call and returns
			// that list.
			base.getEventNames ();
			eventNames.Add ("DoubleClick");
			eventNames.Add ("Click");
			return eventNames;
		}
		
		protected override void afterInit ()
		{
			initActions (onClick);
			initActions (onDoubleClick);
		}
		
		/// <summary>
		/// Fixed hint so GetControlID yields a stable id across GUI passes.
		/// </summary>
		static int imageHash = "iGUIImage".GetHashCode ();
		public static float maxPositionDiffSqr = 800f;
		
		internal override void draw ()
		{
			beforeDraw ();
			GUI.color *= backgroundColor;
			
			id = GUIUtility.GetControlID (imageHash, FocusType.Native);
			switch (e.GetTypeForControl(id)) 
			{
			case EventType.MouseDown:
				// Taking the hot control is what lets MouseUp tell that this image received the
				// press. consumeClicks marks the event used so controls handled later don't react
				// to it.
				if (!ignoreClicks && rect.Contains (e.mousePosition)) 
				{
					GUIUtility.hotControl = id;
					clickStartPosition = iGUIRoot.mainEventMousePosition;
					if (consumeClicks)e.Use ();
				}
				break;
			case EventType.MouseUp:
				if (GUIUtility.hotControl == id) 
				{
					GUIUtility.hotControl = 0;
					if (rect.Contains (e.mousePosition)) 
					{
						if (iGUIRoot.hasTouch) 
						{
							// A touch counts only if it moved less than sqrt(800), about 28 units,
							// between press and release.
							if ((clickStartPosition - iGUIRoot.mainEventMousePosition).SqrMagnitude () < maxPositionDiffSqr) 
							{
								if (iGUIRoot.touch.tapCount == 2) 
								{
									if (fireClickEventOnDoubleClick) 
									{
										executeEvent ("Click");
										if(clickCallback!=null)
											clickCallback(this);
										
										executeActions (onClick);
									}
									executeEvent ("DoubleClick");
									if(doubleClickCallback!=null)
										doubleClickCallback(this);
									
									executeActions (onDoubleClick);
								} else if (isTapped) 
								{
									executeEvent ("Click");
									if(clickCallback!=null)
										clickCallback(this);
									executeActions (onClick);
								}
							}
						} else 
						{
							// On mouse input, a release more than 0.3 seconds after the last click
							// is a single click and records its time. A faster one is a double
							// click, and resetting the time to -10 makes a third quick click count
							// as a single click again. When fireClickEventOnDoubleClick is set, a
							// double click also fires Click, so the first press of the pair has
							// fired Click already.
							if(iGUIRoot.realtimeSinceStartup - lastClickTime > clickBetweenTime)
							{
								executeEvent ("Click");
								if(clickCallback!=null)
									clickCallback(this);
								
								executeActions (onClick);
								lastClickTime = iGUIRoot.realtimeSinceStartup;
							}else{
								lastClickTime = -10f;
								if(fireClickEventOnDoubleClick)
								{
									executeEvent ("Click");
									if(clickCallback!=null)
										clickCallback(this);
									executeActions (onClick);
								}
								executeEvent ("DoubleClick");
								if(doubleClickCallback!=null)
									doubleClickCallback(this);
								
								executeActions (onDoubleClick);
							}
						}
					}
				}
				break;
				
			case EventType.Repaint:
				// The hover image is used only in play mode and falls back to the normal image. In
				// the editor the normal image is always drawn.
				if(Application.isPlaying)
				{
					if (isMouseOver) 
					{
						if (hoverImage != null) 
						{
							GUI.DrawTexture (rect, hoverImage,scaleMode,alpha,aspectRatio);
						} else if( image != null) 
						{
							GUI.DrawTexture (rect, image,scaleMode,alpha,aspectRatio);
						}
					} else 
					{
						if( image != null) 
						{
							GUI.DrawTexture (rect, image,scaleMode,alpha,aspectRatio);
						}
					}
				}else
				{
					if( image != null) 
					{
						GUI.DrawTexture (rect, image,scaleMode,alpha,aspectRatio);
					}
				}
				if (label.text.Length > 0) 
				{
					GUI.Label (rect, label);
				}
				break;
			}
			base.draw ();
		}
	}
}
