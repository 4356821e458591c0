using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A plain group of elements. Children are laid out inside rect less padding, in the same
	/// (absolute) coordinates as the container, and move with it.
	/// </summary>
	public class iGUIContainer : iGUIElement
	{
		public RectOffset padding = new RectOffset();
		public bool ignoreDisabledElements = false;

		public override void onCreate()
		{
			base.onCreate();

			// An element left at the all-0.5 placement gets width and height 1.
			if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
		}

		public override void refreshRect()
		{
			if(root == null) return;

			placeRect();
			fetchItems(ignoreDisabledElements);
			initItems();

			afterInit();
		}

		protected internal override void initItems()
		{
			Rect r = rect;
			r.x += padding.left;
			r.y += padding.top;
			r.width -= padding.left + padding.right;
			r.height -= padding.top + padding.bottom;
			initItemsIn(r);
		}

		// Lays each item out inside area, which is rect less padding (and, for a tab panel, less its tabs).
		protected void initItemsIn(Rect area)
		{
			if(Application.isPlaying) injectVariables();

			for(int i = 0; i < itemCount; i++)
			{
				if(items[i] != null)
				{
					items[i].isRectStatic = false;
					items[i].init(this, area);
				}
			}
		}

		protected override bool needsRefresh()
		{
			return ignoreDisabledElements;
		}

		internal override void draw()
		{
			beforeDraw();
			drawItems();
			base.draw();
		}

		/// <summary>
		/// Lets subclasses reach iGUIElement.draw directly, without drawing the items.
		/// </summary>
		internal void baseDraw()
		{
			base.draw();
		}

		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff, true);
		}

		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
		{
			if(!selfCalling) base.updatePositionDiff(animPositionDiff);
			foreach(iGUIElement item in m_items) if(item != null) item.updatePositionDiff(animPositionDiff);
		}

		public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement
		{
			GameObject newElementObject = new GameObject();
			T newElement = newElementObject.AddComponent<T>();

			newElement.onCreate();
			newElement.transform.parent = transform;
			newElement.positionAndSize = positionAndSize;
			newElement.name = transform.childCount.ToString() + "-" + name;

			refreshRect();

			return newElement;
		}

		public bool removeElement(iGUIElement element)
		{
			if(element == null || System.Array.IndexOf(allItems, element) < 0) return false;

			DestroyImmediate(element.gameObject);
			refreshRect();

			return true;
		}
	}
}
