/*
 * Sets the background and label color of every target to one color.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIColorAction : iGUIAction
	{
		public Color color;

		public override void act(iGUIElement caller)
		{
			foreach (iGUIElement el in targets)
			{
				el.backgroundColor = color;
				el.labelColor = color;
			}
		}
	}
}
