using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A row or column of toggles, one for each option, with one value each. As Radio, turning one
	/// on turns the others off.
	/// </summary>
	public class iGUICheckboxGroup : iGUIElement
	{
		public string[] options = new string[0];
		public bool[] values = new bool[0];
		public iGUICheckboxType type = iGUICheckboxType.Toggle;
		public iGUICheckboxLayout layout = iGUICheckboxLayout.Vertical;
		public GUIStyle style;

		public iGUIAction[] onValueChange = new iGUIAction[0];

		[System.NonSerialized][HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle(style, type.ToString(), "toggle");
		}

		public override void refreshStyle()
		{
			style = getCopyStyle(type.ToString(), "toggle");
		}

		protected override void afterInit()
		{
			// At least one value for each option; values already set are kept.
			if(values.Length < options.Length) System.Array.Resize(ref values, options.Length);
			initActions(onValueChange);
		}

		internal override void draw()
		{
			beforeDraw();

			int count = options.Length;
			for(int i = 0; i < count; i++)
			{
				Rect cell = rect;
				if(layout == iGUICheckboxLayout.Vertical)
				{
					cell.height = rect.height / count;
					cell.y += cell.height * i;
				}
				else
				{
					cell.width = rect.width / count;
					cell.x += cell.width * i;
				}

				bool newValue = GUI.Toggle(cell, values[i], options[i], style);
				if(newValue != values[i])
				{
					// A radio option cannot be turned off by clicking it again.
					if(type == iGUICheckboxType.Radio)
					{
						if(!newValue) continue;
						for(int j = 0; j < count; j++) values[j] = false;
					}
					values[i] = newValue;

					executeEvent("ValueChange");
					if(valueChangeCallback != null) valueChangeCallback(this);
					executeActions(onValueChange);
				}
			}

			base.draw();
		}
	}
}
