using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// This action rotates itself or the specified target elements around its pivot with defined degrees.
	/// </summary>
	public class iGUIRotateAction : iGUIAction
	{
		/// <summary>
		/// The rotation angle.
		/// </summary>
		public float rotation = 0.0f;
		
		public iGUIRotateAction()
		{
			
		}
		
		/// <summary>
		/// When the action is fully completed with its delay and animation times, this method is called. Override it to add some custom code.
		/// </summary>
		public override void act(iGUIElement caller)
		{
			foreach(iGUIElement e in targets) {
				e.rotation = rotation;
			}
		}
	}
}
