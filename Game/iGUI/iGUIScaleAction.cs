using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// This action scales itself or the specified target elements around its pivot as defined in the scale value.
	/// </summary>
	public class iGUIScaleAction : iGUIAction
	{
		/// <summary>
		/// The scale.
		/// </summary>
		public Vector2 scale = Vector2.zero;
		
		public iGUIScaleAction()
		{
			
		}
		
		/// <summary>
		/// When the action is fully completed with its delay and animation times, this method is called. Override it to add some custom code.
		/// </summary>
		public override void act(iGUIElement caller)
		{
			foreach(iGUIElement e in targets) {
				e.setScale(scale);
			}
		}
	}
}
