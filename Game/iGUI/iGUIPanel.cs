/*
 * A container drawn as a GUI.Box, using a copy of a skin style named after its type, with "window"
 * also passed to the lookup. lastType is serialized and records the type the current style was
 * built for. refreshStyle rebuilds the style, padding and font size only when type has changed
 * since then; setType and setCustomStyle are the code paths for switching.
 */
using UnityEngine;

namespace iGUI{
	public class iGUIPanel : iGUIContainer {
		public iGUIPanelType	type 			= 	iGUIPanelType.GlassPanelBlack;
		public GUIStyle			style			= 	null;
		public bool				autoPadding		= 	true;
		public float			dynamicFontSize	= 	0f;

		[SerializeField]
		[HideInInspector]
		private iGUIPanelType	lastType;

		public iGUIPanel(){
		}

		void Awake(){
			lastType				= 				type;
		}

		public override void onCreate(){
			base.onCreate();
			this.style = iGUIElement.getCopyStyle(style, type.ToString(), "window");
			
			if(autoPadding){
				// Auto padding follows the style's top border: a border.top of 30 gives p = 6, so
				// the padding is 6 on the left, right and bottom and 30 on top.
				int p = Mathf.RoundToInt(style.border.top * 0.2f);
				padding = new RectOffset(p,p,style.border.top,p);
			}
		}

		public override void refreshStyle(){
			if(lastType != type){
				style				= 			iGUIElement.getCopyStyle(type.ToString(), "window");
				lastType			= 			type;

				// Box panels clear their label. With auto padding they use one of two fixed
				// paddings, chosen by whether the style's bottom border is 44.
				if(type == iGUIPanelType.Box){
					label.text = "";

					if(autoPadding){
						if(style.border.bottom == 44){
							padding.left			= 				29;
							padding.right			= 				29;
							padding.top				= 				21;
							padding.bottom			= 				37;
						}
						else{
							padding.left			= 				13;
							padding.right			= 				13;
							padding.top				= 				9;
							padding.bottom			= 				17;
						}
					}
				}
				else if(autoPadding){
					int p = Mathf.RoundToInt(style.border.top * 0.2f);
					padding = new RectOffset(p,p,style.border.top,p);
				}

				// Font size is reapplied only when the type actually changed.
				setDynamicFontSize(dynamicFontSize);
			}
		}

		public void setCustomStyle(string name){
			GUIStyle customStyle		= 			iGUIElement.getStyle(name);
			
			if(customStyle != null){
				// Copies the found style, so later font size changes do not alter the skin. A
				// missing name leaves the style unchanged and only warns in play mode.
				style					= 			new GUIStyle(customStyle);
			}
			else if(Application.isPlaying){
				Debug.LogWarning("Style with name " + name + " cannot be found in current skin.");
			}
		}

		public override void refreshRect (){
			base.refreshRect ();
			setDynamicFontSize(dynamicFontSize);
		}

		public void setType(iGUIPanelType type){
			this.type = type;
			refreshStyle();
		}

		internal override void draw(){
			beforeDraw();

			GUI.Box(rect, label, style);

			base.draw();
		}

		public void setDynamicFontSize(float fontSize){
			dynamicFontSize = fontSize;
			if(root.dynamicFontResizing){
				// Scales the font with the panel's height; for example, a height of 200 and a
				// fontSize of 0.1 give 20.
				style.fontSize		= 	Mathf.RoundToInt(rect.height*fontSize);
			}
			else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1){
				style.fontSize		= 	0;
			}
		}
	}
}
