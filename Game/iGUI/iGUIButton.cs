using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A GUI.Button that fires Click. Its style is the skin's style named after its type.
	/// </summary>
	public class iGUIButton : iGUIElement
	{
		public iGUIButtonType type = iGUIButtonType.Button;
		public GUIStyle style;

		public iGUIAction[] onClick = new iGUIAction[0];

		[System.NonSerialized][HideInInspector]
		public iGUIEventCallback clickCallback = null;

		/// <summary>
		/// On touch players a press that moved further than this (squared, in pixels) is a drag,
		/// not a click.
		/// </summary>
		public static float maxPositionDiffSqr = 800f;

		Vector2 clickStartPosition;

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle(style, type.ToString(), "button");
		}

		public override void refreshStyle()
		{
			style = getCopyStyle(type.ToString(), "button");
		}

		public void setType(iGUIButtonType type)
		{
			this.type = type;
			refreshStyle();
		}

		protected override void afterInit()
		{
			initActions(onClick);
		}

		internal override void draw()
		{
			beforeDraw();

			// GUI.Button uses the press, so where it began is read first.
			if(e.type == EventType.MouseDown && rect.Contains(e.mousePosition)) clickStartPosition = iGUIRoot.mainEventMousePosition;

			if(GUI.Button(rect, label, style))
			{
				if(!iGUIRoot.hasTouch || (clickStartPosition - iGUIRoot.mainEventMousePosition).SqrMagnitude() < maxPositionDiffSqr)
				{
					executeEvent("Click");
					if(clickCallback != null) clickCallback(this);
					executeActions(onClick);
				}
			}

			base.draw();
		}
	}
}
