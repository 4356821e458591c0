/*
 * Sets the opacity of every target element to the configured value.
 */
using UnityEngine;

namespace iGUI{
	public class iGUIOpacityAction : iGUIAction{
		public float	opacity;

		public iGUIOpacityAction(){
		}
		
		public override void act(iGUIElement caller){
			foreach(iGUIElement e in targets){
				e.opacity = opacity;
			}
		}
	}
}
