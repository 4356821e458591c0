/*
 * Sets the target's opacity to from, then tweens it to `to`, calling setOpacity on each update.
 * Because ht.Add is used, the hashtable passed in must not already hold these keys.
 */
using UnityEngine;
using System.Collections;

namespace iGUI{
	public class iGUIOpacityAnimation : iGUITweenActionBase{
		public bool		toggle			= false;
		public float	from			= 0f;
		public float	to				= 1f;

		public iGUIOpacityAnimation(){
		}

		public override void act(iGUIElement target,Hashtable ht){
			target.setOpacity(from);
			ht.Add("from", from);
			ht.Add("to", to);
			ht.Add("onUpdate", "setOpacity");
			iTweeniGUI.ValueTo(target.gameObject, ht);

			// With toggle on, from and to swap after each run, so the next act plays in reverse.
			if(toggle){
				float temp = from;
				from = to;
				to = temp;
			}
		}
	}
}
