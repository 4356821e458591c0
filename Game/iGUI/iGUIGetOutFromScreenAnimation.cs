/*
 * Tweens a target from its current rect position to just past the chosen screen edge, feeding
 * positions to the target's updatePosition. When the tween completes, the original positionAndSize
 * is restored, so the element returns to its layout spot.
 */
using System.Collections;
using UnityEngine;
namespace iGUI
{
	public class iGUIGetOutFromScreenAnimation : iGUITweenActionBase
	{
		public ScreenEdge getOutFrom;
		
		Rect originalPositionAndSize;
		Vector2 endPosition;
		iGUIElement target;
		
		public iGUIGetOutFromScreenAnimation ()
		{
			
		}
		public override void act (iGUIElement target, Hashtable ht)
		{
			this.target = target;
			originalPositionAndSize = target.positionAndSize;
			Vector2 from = new Vector2(target.rect.x, target.rect.y);
			endPosition.x = target.rect.x;
			endPosition.y = target.rect.y;
			
			switch(getOutFrom)
			{
			case ScreenEdge.Top:
				// −height puts the element's bottom edge at the top of the screen. The other edges
				// likewise push it fully out of view.
				endPosition.y = - target.rect.height;
				break;
			case ScreenEdge.Right:
				endPosition.x = iGUIRoot.instance.rect.width;
				break;
			case ScreenEdge.Bottom:
				endPosition.y = iGUIRoot.instance.rect.height;
				break;
			case ScreenEdge.Left:
				endPosition.x = - target.rect.width;
				break;
			}
			
			// Hashtable.Add throws if the caller's table already holds "from", "to" or "onUpdate".
			ht.Add("from", from);
			ht.Add("to", endPosition);
			
			ht.Add("onUpdate", "updatePosition");
			
			// Resets the animation tracking so position differences are measured from the start
			// point.
			target.animLastPosition = from;
			target.animPositionDiff = Vector2.zero;
			
			iTweeniGUI.ValueTo(target.gameObject, ht);
		}
		
		public override void tweenComplete ()
		{
			target.setPositionAndSize(originalPositionAndSize);
		}
	}
}
