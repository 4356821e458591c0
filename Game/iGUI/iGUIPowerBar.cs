using UnityEngine;

namespace iGUI {

	/// <summary>
	/// This element displays as a filled bar within a box. As the value is changed, the size of the bar is also
	/// changed. This emulates the difference between full and empty in in-game status bars.
	/// </summary>
	public class iGUIPowerBar:iGUIElement {
		
		//The outline box style information.
		public Texture2D emptyTexture;
		private GUIStyle emptyStyle = new GUIStyle();
		/// <summary>
		/// The orientation of the bar, dictating the direction of growth of the bar.
		/// </summary>
		public iGUILayout orientation = iGUILayout.Vertical;
		
		//The bar style informtion.
		public Texture2D barTexture;
		private GUIStyle barStyle = new GUIStyle();
		/// <summary>
		/// The border that prevents the bar from growing outside the box.
		/// </summary>
		public RectOffset borderOffset;
		private Rect barRect;
		private float maxSize;
		private float topAtMaxValue;
		
		/// <summary>
		/// The minimum value to display in the bar.
		/// </summary>
		public float min = 0;
		/// <summary>
		/// The maximum value to display in the bar.
		/// </summary>
		public float max = 1;
		/// <summary>
		/// The current value to display in the bar.
		/// </summary>
		public float value = 1;
		
		public iGUIPowerBar() {
			
		}
		
		protected override void beforeInit()
		{
			base.beforeInit();
			// Runs afterInit here too so the styles get their textures before the first draw.
			afterInit();
		}
		
		protected override void afterInit () {
			base.afterInit();

			emptyStyle.normal.background = emptyTexture;
			barStyle.normal.background = barTexture;
		}
		
		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			updatePositionDiff(animPositionDiff, true);
		}
		
		/// <summary>
		/// Called by iGUI when position changes due to animation: the bar moves with the box.
		/// </summary>
		public override void updatePositionDiff (Vector2 animPositionDiff, bool selfCalling = false)
		{
			if(!selfCalling) {
				base.updatePositionDiff (animPositionDiff);
			}
			barRect.x += animPositionDiff.x;
			barRect.y += animPositionDiff.y;
			topAtMaxValue += animPositionDiff.y;
		}
		
		internal override void draw()
		{
			beforeDraw ();
			
			// Clamping keeps the fill inside the box; value is written back clamped.
			if(value < min) {
				value = min;
			} else if(value > max) {
				value = max;
			}
			if(orientation == iGUILayout.Vertical) {
				// Fill fraction is (value - min) / (max - min); max equal to min divides by zero.
				// Example: min 0, max 1, value 0.25, maxSize 80 gives a height of 20.
				barRect.height = maxSize * ((value - min) / (max - min));
				// Anchors the fill to the bottom so it grows upward: with top 10, maxSize 80 and
				// height 20, y is 70.
				barRect.y = topAtMaxValue + maxSize - barRect.height;
			} else {
				barRect.width = maxSize * ((value - min) / (max - min));
			}
			
			GUI.Box (rect, "", emptyStyle);
			GUI.Box(barRect, "", barStyle);
			
			base.draw ();
		}
		
		public override void refreshRect() {
			base.refreshRect();
			barRect = rect;
			// Shrinks the bar by the border so it stays inside the box; borderOffset must be set
			// or this throws.
			barRect.width -= (borderOffset.left + borderOffset.right);
			barRect.height -= (borderOffset.top + borderOffset.bottom);
			barRect.x += borderOffset.left;
			barRect.y += borderOffset.top;
			// maxSize holds the full-value length along the growth axis and is recomputed whenever
			// the rect changes.
			if(orientation == iGUILayout.Horizontal) {
				maxSize = barRect.width;
			} else {
				maxSize = barRect.height;
				topAtMaxValue = barRect.yMin;
			}
		}
	}
}
