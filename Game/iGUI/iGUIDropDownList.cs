/*
 * A drop-down control. draw shows the selected option on a button that opens or closes the list,
 * or the label text when selectedIndex is out of range. While open, the control queues itself in
 * iGUIRoot._itemsToDrawLater, and the root then calls lateDraw after drawing the whole tree.
 * Clicking an option closes the list; only a different index fires ValueChange, the callback and
 * the actions.
 */
using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A button showing the chosen option; clicking it opens the option list, which is drawn
	/// late (over later elements) by whoever draws iGUIRoot._itemsToDrawLater.
	/// </summary>
	public class iGUIDropDownList : iGUIElement
	{
		public string[] options = new string[0];
		public int selectedIndex = 0;
		public iGUIDropDownListDirection direction = iGUIDropDownListDirection.Down;
		public GUIStyle style;
		public GUIStyle listItemStyle;
		public bool isListActive = false;

		public iGUIAction[] onValueChange = new iGUIAction[0];

		[System.NonSerialized][HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle(style, "button");
			listItemStyle = getCopyStyle(listItemStyle, "ListItem", "button");
		}

		protected override void afterInit()
		{
			initActions(onValueChange);
		}

		internal override void draw()
		{
			beforeDraw();

			string text = selectedIndex >= 0 && selectedIndex < options.Length ? options[selectedIndex] : label.text;
			if(GUI.Button(rect, text, style)) isListActive = !isListActive;
			// It is queued again on every draw while open, because the root clears this list after
			// each OnGUI.
			if(isListActive) iGUIRoot._itemsToDrawLater.Add(this);

			base.draw();
		}

		internal override void lateDraw()
		{
			Rect item = rect;
			for(int i = 0; i < options.Length; i++)
			{
				// Each option is one rect height further out. With y=100 and height=30, Down puts
				// options at 130, 160 and so on.
				item.y += direction == iGUIDropDownListDirection.Down ? rect.height : -rect.height;
				if(GUI.Button(item, options[i], listItemStyle))
				{
					isListActive = false;
					if(i != selectedIndex)
					{
						selectedIndex = i;
						executeEvent("ValueChange");
						if(valueChangeCallback != null) valueChangeCallback(this);
						executeActions(onValueChange);
					}
				}
			}
		}
	}
}
