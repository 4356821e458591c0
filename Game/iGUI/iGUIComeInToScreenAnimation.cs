/*
 * Slides an element in from a chosen screen edge by tweening a Vector2 from an off-screen point to
 * its current top-left corner. When the tween ends, the saved positionAndSize is restored.
 */
using System.Collections;
using UnityEngine;

namespace iGUI
{
	public class iGUIComeInToScreenAnimation : iGUITweenActionBase
	{
		public ScreenEdge comeFrom;

		private Rect originalPositionAndSize;
		private iGUIElement target;
		
		#region Event methods

		public override void act(iGUIElement target, Hashtable ht)
		{
			this.target = target;
			
			originalPositionAndSize = target.positionAndSize;
			
			Vector2 from = new Vector2(target.rect.x, target.rect.y);
			
			// Only the coordinate across that edge changes; for example, Top puts the element's
			// top at minus its height, just above the screen.
			switch (comeFrom)
			{
				case ScreenEdge.Top:	from.y = -target.rect.height;					break;
				
				case ScreenEdge.Right:	from.x = iGUIRoot.instance.rect.width;			break;
				
				case ScreenEdge.Bottom:	from.y = iGUIRoot.instance.rect.height;			break;
				
				case ScreenEdge.Left:	from.x = -target.rect.width;					break;
			}
			
			ht.Add("from", from);
			
			ht.Add("to", new Vector2(target.rect.x, target.rect.y));
			
			ht.Add("onUpdate", "updatePosition");
			
			// Moves the element off-screen before the tween starts and resets the animation
			// tracking fields to that point.
			target.setPosition(from);
			
			target.animLastPosition	 = from;
			target.animPositionDiff  = Vector2.zero;
			
			iTweeniGUI.ValueTo(target.gameObject, ht);
		}
		
		public override void tweenComplete()
		{
			target.setPositionAndSize(originalPositionAndSize);
		}
		#endregion
	}
}
