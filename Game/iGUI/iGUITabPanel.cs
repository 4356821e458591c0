using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A container whose children are pages: a strip of tabs on top, labelled with each page's
	/// label text, and only the chosen page drawn below it.
	/// </summary>
	public class iGUITabPanel : iGUIContainer
	{
		public int activeTab = 0;
		public float tabHeight = 30f;
		public GUIStyle tabStyle;

		public override void onCreate()
		{
			base.onCreate();
			tabStyle = getCopyStyle(tabStyle, "button");
		}

		public override void refreshStyle()
		{
			tabStyle = getCopyStyle("button", "button");
		}

		protected internal override void initItems()
		{
			float strip = inputValueToRectValue(rect.height, tabHeight);
			Rect page = rect;
			page.x += padding.left;
			page.y += strip + padding.top;
			page.width -= padding.left + padding.right;
			page.height -= strip + padding.top + padding.bottom;
			initItemsIn(page);
		}

		internal override void draw()
		{
			beforeDraw();

			if(itemCount > 0)
			{
				Rect tab = rect;
				tab.height = inputValueToRectValue(rect.height, tabHeight);
				tab.width = rect.width / itemCount;
				for(int i = 0; i < itemCount; i++)
				{
					string title = items[i] != null ? items[i].label.text : "";
					if(GUI.Toggle(tab, i == activeTab, title, tabStyle)) activeTab = i;
					tab.x += tab.width;
				}

				if(activeTab >= 0 && activeTab < itemCount && items[activeTab] != null && items[activeTab].enabled) items[activeTab].draw();
			}

			baseDraw();
		}
	}
}
