/*
 * A GUI box that draws a label over an optional background texture.
 */
using UnityEngine;


namespace iGUI {
	public class iGUIBox : iGUIElement {
		
		// Control specific properties.
		public Texture2D image;
        public GUIStyle style;
		
		
        public override void onCreate() {
            base.onCreate();
			
			// Initialize control style.
			style = new GUIStyle ();
        }
		
        public override void refreshStyle() {
			// Needs the style that onCreate creates, so this must run after onCreate.
			style.normal.background = image;
        }
		
		internal override void draw() {
			// beforeDraw runs first, then the box is drawn, then base drawing follows.
			beforeDraw ();
			
            GUI.Box(rect, label, style);
			
			base.draw();
        }
	}
}
