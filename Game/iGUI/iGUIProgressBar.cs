using UnityEngine;

/// <summary>
/// Namespace containing all classes comprising the iGUI 1.0 runtime framework.
/// </summary>
namespace iGUI {
	/// <summary>
	/// This element displays as a filled bar. As the value is changed, the size of the bar is also
	/// changed. This emulates the difference between full and empty in in-game status bars.
	/// </summary>
	public class iGUIProgressBar:iGUIElement {
		
		//The outline box style information.
		public GUIStyle emptyStyle;
		
		//The bar style informtion.
		public GUIStyle fillStyle;
		
		/// <summary>
		/// The orientation of the bar, dictating the direction of growth of the bar.
		/// </summary>
		public bool isVertical = false;
		[SerializeField,HideInInspector]
		private bool lastVertical = false;
		/// <summary>
		/// The minimum distance the progress fill must extend to be rendered.
		/// </summary>
		public float minFillSize = 10;
		private Rect barRect;
		private float maxSize;
		private float bottomY;
		
		/// <summary>
		/// The minimum value to display in the bar.
		/// </summary>
		public float min = 0;
		/// <summary>
		/// The maximum value to display in the bar.
		/// </summary>
		public float max = 100;
		/// <summary>
		/// The current value to display in the bar.
		/// </summary>
		public float value = 50;
		
		/// <summary>
		/// Creates a new iGUIProgressBar object.
		/// </summary>
		public iGUIProgressBar() {
			
		}
		
		private void Awake() {
			// Records the orientation loaded with the object so refreshStyle only swaps dimensions
			// on a real change.
			lastVertical = isVertical;
		}
		
		/// <summary>
		/// Called by iGUI when a skin is applied.
		/// </summary>
		public override void onCreate ()
		{
			base.onCreate ();
			emptyStyle = getCopyStyle(emptyStyle, "ProgressEmpty", "horizontalSlider");
			fillStyle = getCopyStyle(fillStyle, "ProgressFull", "horizontalSlider");
		}
		
		/// <summary>
		/// Called by iGUI when a skin is applied.
		/// </summary>
		public override void refreshStyle ()
		{
			// On an orientation change, width and height are swapped and the vertical or
			// horizontal styles are fetched; lastVertical is updated so this happens once.
			if(lastVertical != isVertical) {
				//change width with height when switching orientations 
				float temp = positionAndSize.width;
				positionAndSize.width = positionAndSize.height;
				positionAndSize.height = temp;
				
				if(isVertical) {
					emptyStyle = getCopyStyle(emptyStyle, "ProgressEmptyVertical", "verticalSlider");
					fillStyle = getCopyStyle(fillStyle, "ProgressFullVertical", "verticalSlider");
				} else {
					emptyStyle = getCopyStyle(emptyStyle, "ProgressEmpty", "horizontalSlider");
					fillStyle = getCopyStyle(fillStyle, "ProgressFull", "horizontalSlider");
				}
				lastVertical = isVertical;
			}
			
			// A fixed size in the empty style overrides the element's own size along that axis.
			if(emptyStyle.fixedWidth > 0) {
				positionAndSize.width = emptyStyle.fixedWidth;
			}
			if(emptyStyle.fixedHeight > 0) {
				positionAndSize.height = emptyStyle.fixedHeight;
			}
		}
		
		/// <summary>
		/// Called by iGUI when position is changed.
		/// </summary>
		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			// Passes selfCalling so the base position diff is not applied a second time; only
			// barRect and bottomY are shifted.
			updatePositionDiff(animPositionDiff, true);
		}
		
		/// <summary>
		/// Called by iGUI when position changes due to animation.
		/// </summary>
		public override void updatePositionDiff (Vector2 animPositionDiff, bool selfCalling = false)
		{
			// The base handles the element's own rect; barRect and bottomY are shifted here since
			// refreshRect does not run on animation.
			if(!selfCalling) {
				base.updatePositionDiff (animPositionDiff);
			}
			barRect.x += animPositionDiff.x;
			barRect.y += animPositionDiff.y;
			bottomY += animPositionDiff.y;
		}
		
		/// <summary>
		/// Called by iGUI when draws.
		/// </summary>
		internal override void draw()
		{
			beforeDraw ();
			
			if(value < min) {
				value = min;
			} else if(value > max) {
				value = max;
			}
			bool drawFill = true;
			if(isVertical) {
				// Same fraction as a horizontal bar: min 0, max 100, value 50 and maxSize 200 give
				// 100.
				barRect.height = maxSize * ((value - min) / (max - min));
				// Fills shorter than minFillSize are skipped, since a tiny fill box can draw
				// badly.
				if(barRect.height < minFillSize) {
					drawFill = false;
				}
				// bottomY keeps the fill anchored to the bottom edge so it grows upward.
				barRect.y = bottomY - barRect.height;
			} else {
				barRect.width = maxSize * ((value - min) / (max - min));
				if(barRect.width < minFillSize) {
					drawFill = false;
				}
			}
			GUI.Box (rect, "", emptyStyle);
			if(drawFill) {
				GUI.Box(barRect, "", fillStyle);
			}
			
			base.draw ();
		}
		
		/// <summary>
		/// Called by iGUI when position or size changes.
		/// </summary>
		public override void refreshRect() {
			base.refreshRect();
			barRect = rect;
			// Stored so the vertical fill can be placed from the bottom each draw.
			bottomY = rect.y+rect.height;
			if(isVertical) {
				maxSize = barRect.height;
			} else {
				maxSize = barRect.width;
			}
		}
	}
}
