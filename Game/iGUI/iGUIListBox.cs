/*
 * Implements a scrolling list container for the iGUI layout. It stacks child elements along one of
 * four directions inside a Unity immediate-mode scroll view, with touch dragging, inertial fling
 * and an optional overscroll bounce. Adding or removing children creates or destroys GameObjects
 * and then calls refreshRect. refreshRect rebuilds this box's rect and calls initItems, which lays
 * out each child and sizes scrollArea and maxScrollPosition; the Silent variants leave that stale
 * until refreshRect runs. draw claims the shared iGUIRoot._draggedElement on touch start, Update
 * turns finger motion, velocity and bounce into scrollPosition changes, and the scrollTo family
 * tweens scrollPosition through setter callbacks named by string.
 */
using UnityEngine;
using System;
using System.Collections;

namespace iGUI
{
	public class iGUIListBox : iGUIElement
	{
		/// <summary>
		/// Scroll offset in pixels fed to GUI.BeginScrollView. It is written by the scroll view
		/// itself (unless isLocked or ignoreScrollBars), by dragging and velocity in Update, and by
		/// the tween setters.
		/// </summary>
		public Vector2 scrollPosition;
		/// <summary>
		/// Fling speed set on touch release and decayed toward zero by brakeSpeed in Update; it is
		/// integrated with root.deltaTime, so units are pixels per second.
		/// </summary>
		protected Vector2 velocity;
		/// <summary>
		/// When true, initItems reverses m_items in place before laying them out.
		/// </summary>
		public bool reverseOrder = false;
		public iGUIListDirection direction = iGUIListDirection.TopToBottom;
		public bool ignoreDisabledElements = false;
		/// <summary>
		/// Left and top offset the first item's start; right and bottom are added to the final
		/// scrollArea size.
		/// </summary>
		public RectOffset padding = new RectOffset();
		/// <summary>
		/// Margins along the list axis are added before and after every item; the cross-axis
		/// margins narrow the width or height each item is given.
		/// </summary>
		public RectOffset itemsMargin = new RectOffset();

		/// <summary>
		/// Content rect passed to BeginScrollView. Its size comes from initItems, and Update
		/// temporarily enlarges or shifts it while bouncing.
		/// </summary>
		protected Rect scrollArea = new Rect(0,0,0,0);
		/// <summary>
		/// Snapshot of scrollArea as laid out, restored at the start of every bounce pass so
		/// enlargements do not accumulate.
		/// </summary>
		protected Rect originalScrollArea = new Rect(0,0,0,0);
		/// <summary>
		/// Overscroll amount: negative past the start, positive past the end, clamped to plus or
		/// minus bounceMaxDistance and eased to zero when nothing is dragged.
		/// </summary>
		Vector2 bouncePosition = Vector2.zero;
		/// <summary>
		/// Largest in-range scroll offset: content size minus view size, plus scrollbar thickness
		/// unless hideScrollBars is set. It is negative when the content is smaller than the view.
		/// </summary>
		Vector2 maxScrollPosition = Vector2.zero;
		public float brakeSpeed = 5f;
		/// <summary>
		/// When true, Update never moves scrollPosition and draw discards the scroll view's
		/// returned position.
		/// </summary>
		public bool isLocked = false;
		public bool hideScrollBars = false;
		/// <summary>
		/// When true, draw writes the scroll view's result to tempScrollPos instead. Update copies
		/// it back only on the touch-Began frame of a drag owned by this list.
		/// </summary>
		public bool ignoreScrollBars = false;
		public bool bounceEffect = false;
		public float bounceBreakSpeed = 10f;
		public float bounceMaxDistance = 100f;
		protected bool dragged = false;
		/// <summary>
		/// Pointer movement in GUI points since the previous frame, used only while this list owns
		/// the drag.
		/// </summary>
		protected Vector2 dragDelta;
		/// <summary>
		/// Per-axis accumulated movement a drag must exceed before that axis starts scrolling.
		/// </summary>
		public Vector2 dragDeadZone = new Vector2(10,10);
		/// <summary>
		/// Movement accumulated since the drag began. Once an axis passes the dead zone it is
		/// pinned to 100000 as a marker, and it resets to zero whenever no element is dragged.
		/// </summary>
		protected Vector2 totalDragDelta = Vector2.zero;
		/// <summary>
		/// On-screen rect of the scroll view. It starts as a copy of rect, shrinks and shifts for
		/// short bottom-to-top or right-to-left lists, and moves with animation diffs.
		/// </summary>
		private Rect scrollRect;
		protected Vector2 tempScrollPos = Vector2.zero;

		/// <summary>
		/// Instantiates the named smart-object prefab under this box, attaches its code component
		/// and refreshes layout. Returns the instance's iGUIElement, or null when the loader finds
		/// nothing or any step throws (the error is logged and the instance, if created, stays
		/// parented).
		/// </summary>
		public iGUIElement addSmartObject(string smartObjectName)
		{
			GameObject go = SmartObjectLoader.getSmartObject(smartObjectName);
			if(go!=null)
			{
				try
				{
					GameObject new_go = (GameObject)Instantiate(go);
					new_go.transform.parent = this.transform;
					
					iGUIElement result = new_go.GetComponent<iGUIElement>();
					iGUISmartObject smart_object = new_go.GetComponent<iGUISmartObject>();
					
					if(smart_object)
					{
						// The code component is added by its type name, and codeType is read back
						// from the created component.
						smart_object.variableName = "_noname_";
						smart_object.codeComponent = new_go.AddComponent(smart_object.codeTypeName);
						smart_object.codeType = smart_object.codeComponent.GetType();
					}

					// Refresh only after parenting, so the new child is among those fetched and
					// laid out.
					refreshRect();
					return result;
				}
				catch
				{
					Debug.LogError("Smart object with name "+smartObjectName+" cannot created.");
				}
			}
			return null;
		}


		#region addElement methods
		/// <summary>
		/// Shared creation step: a bare GameObject gets T, onCreate runs before parenting, then the
		/// name becomes "childCount-TypeName" with "iGUI" and dots removed. For example, with two
		/// existing children an iGUI.iGUIButton becomes "3-Button", because the count is taken
		/// after parenting.
		/// </summary>
		private T _addElement<T>() where T : iGUIElement
		{
			GameObject go = new GameObject();
			T component = go.AddComponent<T>();
			component.onCreate();
			component.transform.parent = this.transform;
			int childCount = this.transform.GetChildCount();
			component.name = ""+childCount.ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".",""); 
			return component;
		}
		
		/// <summary>
		/// Every public addElement overload builds on _addElement, optionally replaces the numeric
		/// prefix with order and/or the suffix with name, sets positionAndSize, and ends with
		/// refreshRect so the child is laid out at once.
		/// </summary>
		public T addElement<T>() where T : iGUIElement
		{
			T component = _addElement<T>();
			refreshRect();
			return component;
		}
		public T addElement<T>(string name) where T : iGUIElement
		{
			T component = _addElement<T>();
			int childCount = this.transform.GetChildCount();
			component.name = ""+childCount.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		/// <summary>
		/// An explicit order replaces the child count in the prefix, so two calls with the same
		/// order produce the same prefix.
		/// </summary>
		public T addElement<T>(int order, string name) where T : iGUIElement
		{
			T component = _addElement<T>();
			component.name = ""+order.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public T addElement<T>(int order) where T : iGUIElement
		{
			T component = _addElement<T>();
			component.name =  ""+order.ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return component;
		}
		public T addElement<T>(Rect positionAndSize) where T : iGUIElement
		{
			T component = _addElement<T>();
			// For list children initItems zeroes y (vertical lists) or x (horizontal lists) of
			// positionAndSize, so only the other coordinate and the size given here survive
			// layout.
			component.positionAndSize = positionAndSize;
			refreshRect();
			return component;
		}
		public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement
		{
			T component = _addElement<T>();
			component.positionAndSize = positionAndSize;
			int childCount = this.transform.GetChildCount();
			component.name = ""+childCount.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement
		{
			T component = _addElement<T>();
			component.positionAndSize = positionAndSize;
			component.name = ""+order.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement
		{
			T component = _addElement<T>();
			component.positionAndSize = positionAndSize;
			component.name = ""+order.ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return component;
		}
		
		
		/// <summary>
		/// Same as the generic creator, but the component type is resolved from its name by
		/// AddComponent(string), and the cast assumes that type derives from iGUIElement.
		/// </summary>
		private iGUIElement _addElement(string elementTypeName)
		{
			GameObject go = new GameObject();
			iGUIElement component = (iGUIElement)go.AddComponent(elementTypeName);
			component.onCreate();
			component.transform.parent = this.transform;
			component.name = ""+this.transform.GetChildCount().ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".",""); 
			return component;
		}
		
		public iGUIElement addElement(string elementTypeName)
		{
			iGUIElement component = _addElement(elementTypeName);
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, string name)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.name = ""+this.transform.GetChildCount().ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, int order, string name)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.name = ""+order.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, int order)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.name =  ""+order.ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, Rect positionAndSize)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.positionAndSize = positionAndSize;
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, string name, Rect positionAndSize)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.positionAndSize = positionAndSize;
			component.name = ""+this.transform.GetChildCount().ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, int order, string name, Rect positionAndSize)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.positionAndSize = positionAndSize;
			component.name = ""+order.ToString()+"-"+name;
			refreshRect();
			return component;
		}
		public iGUIElement addElement(string elementTypeName, int order, Rect positionAndSize)
		{
			iGUIElement component = _addElement(elementTypeName);
			component.positionAndSize = positionAndSize;
			component.name = ""+order.ToString()+"-"+component.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return component;
		}
		#endregion
		
		#region addElementSilent methods
		/// <summary>
		/// Creates and names a child without refreshRect. Layout, scrollArea and maxScrollPosition
		/// stay as they were until refreshRect is called, which lets a caller add many items and
		/// refresh once.
		/// </summary>
		public T addElementSilent<T>() where T : iGUIElement
		{
			T component = this._addElement<T>();
			return component;
		}
		public iGUIElement addElementSilent(string elementTypeName)
		{
			iGUIElement component = _addElement(elementTypeName);
			return component;
		}
		
		/// <summary>
		/// Same as addSmartObject but without the final refreshRect.
		/// </summary>
		public iGUIElement addSmartObjectSilent(string smartObjectName)
		{
			GameObject go = SmartObjectLoader.getSmartObject(smartObjectName);
			if(go!=null)
			{
				try
				{
					GameObject new_go = (GameObject)Instantiate(go);
					new_go.transform.parent = this.transform;
					
					iGUIElement result = new_go.GetComponent<iGUIElement>();
					iGUISmartObject smart_object = new_go.GetComponent<iGUISmartObject>();
					
					if(smart_object)
					{
						smart_object.variableName = "_noname_";
						smart_object.codeComponent = new_go.AddComponent(smart_object.codeTypeName);
						smart_object.codeType = smart_object.codeComponent.GetType();
					}

					return result;
				}
				catch
				{
					Debug.LogError("Smart object with name "+smartObjectName+" cannot created.");
				}
			}
			return null;
		}
		
		#endregion
		
		
		#region removeElement/removeAll methods
		
		/// <summary>
		/// Destroys the element only if it appears in allItems; the scan always runs over the whole
		/// list. Returns false and leaves everything untouched otherwise, and does not refresh
		/// layout.
		/// </summary>
		public bool removeElementSilent(iGUIElement element)
		{
			bool exists = false;
			foreach(var child_element in this.allItems)
			{
				if(child_element ==element)
				{
					exists = true;
				}
			}
			if(exists)
			{
				// DestroyImmediate removes the child at once rather than at frame end, so a
				// following refreshRect no longer sees it.
				DestroyImmediate(element.gameObject);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Same membership check as removeElementSilent, followed by refreshRect when something was
		/// destroyed.
		/// </summary>
		public bool removeElement(iGUIElement element)
		{
			bool exists = false;
			foreach(var child_element in this.allItems)
			{
				if(child_element ==element)
				{
					exists = true;
				}
			}
			if(exists)
			{
				DestroyImmediate(element.gameObject);
				refreshRect();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Destroys every non-null entry of items, then refreshes; children that are not in items
		/// are left in place.
		/// </summary>
		public void removeAll()
		{
			foreach(var item in this.items)
			{
				if(item!=null)
				{
					DestroyImmediate(item.gameObject);
				}
			}
			refreshRect();
		}
		#endregion

		/// <summary>
		/// Offset from content coordinates to screen coordinates. Subtracting scrollPosition makes
		/// content move opposite to the scroll. Children (self false) also get scrollRect's origin
		/// because they are drawn inside the scroll view. For example, a static box with scrollRect
		/// at (100,50) scrolled to (0,30) gives children (100,20).
		/// </summary>
		public override Vector2 getXYDiff(bool self)
		{
			if(self) {
                if(isRectStatic)
                {
				    return -scrollPosition;
                }
                return container.getXYDiff(false) - scrollPosition;
            }
			else
            {
                if(isRectStatic)
				    return new Vector2(scrollRect.x,scrollRect.y) - scrollPosition;
                return container.getXYDiff(false) + new Vector2(scrollRect.x,scrollRect.y) - scrollPosition;
            }


		}

		/// <summary>
		/// Order matters: rect, its center and the DPI-scaled copies are computed first, then
		/// children are fetched, afterInit runs, and initItems copies rect into scrollRect and lays
		/// the children out.
		/// </summary>
		public override void refreshRect()
		{
			this.rect = iGUIElement.generateRect(this.containerRect,this.positionAndSize);
            m_center = getRectCenter(rect);
            scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
            scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);

            if (!isRectStatic)
            {
                // For non-static boxes, a root-sized rect is shifted by the negative scaled
                // content offset (converted back by 1/dpiScale), and the center is rescaled around
                // that rect's center.
                Rect c_rect = root.containerRect;
                Vector2 xyDiff = iGUIUtil.scalePoint(getXYDiff(false), root.dpiCenter, root.dpiScale);
                c_rect.x = -(xyDiff.x) * (1f/root.dpiScale);
                c_rect.y = -(xyDiff.y) * (1f/root.dpiScale);
                scaledCenter = iGUIUtil.scalePoint(m_center, getRectCenter(c_rect), root.dpiScale);
            }

            fetchItems(ignoreDisabledElements);
            afterInit();
			this.initItems();
		}
		
		/// <summary>
		/// Lays out children sequentially, starting at the padding in scroll-content coordinates
		/// rather than at rect's origin. Example for TopToBottom with padding top 5, margins top 2
		/// and bottom 3, and items 40 and 60 high: item0 at 7, cursor 50, item1 at 52, cursor 115.
		/// scrollArea.height is 115 plus padding.bottom.
		/// </summary>
		protected internal override void initItems()
		{
            scrollRect = this.rect;
            Rect tempRect = this.rect;
			tempRect.x = padding.left;
			tempRect.y = padding.top;
			tempRect.width -= padding.left+padding.right;
			tempRect.height -= padding.top+padding.bottom;
			
				// Variable injection runs only in play mode, not while editing.
				if (Application.isPlaying) {
					injectVariables ();
				}
			
			if(this.reverseOrder)
				Array.Reverse(this.m_items);
			
			switch(this.direction)
			{
			case iGUIListDirection.TopToBottom:
				// The vertical scrollbar's fixed width plus 2 is reserved from the item width
				// unconditionally, whether or not hideScrollBars is set.
				tempRect.width -= this.root.guiSkin.verticalScrollbar.fixedWidth + 2;
				tempRect.x += this.itemsMargin.left;
				tempRect.width -= this.itemsMargin.left + this.itemsMargin.right;
				for(int i=0; i<this.itemCount;i++)
				{
					if(this.items[i]!=null)
					{
						
						tempRect.y += this.itemsMargin.top;
						this.items[i].baseRect = this.rect;
						this.items[i].isRectStatic = false;
                        // The axis coordinate is zeroed so the item's own vertical position adds
                        // nothing to the cursor-based stacking.
                        this.items[i].positionAndSize.y = 0;
						this.items[i].init(this, tempRect);
						tempRect.y += this.itemsMargin.bottom;

						// The cursor advances by the height init produced, so each item must be
						// initialized before the next one is placed.
						tempRect.y += this.items[i].rect.height;
					}
				}
				this.scrollArea.height = tempRect.y;
				this.scrollArea.width = tempRect.width;
				break;
			case iGUIListDirection.LeftToRight:
				tempRect.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2;
				tempRect.y += this.itemsMargin.top;
				tempRect.height -= this.itemsMargin.top + this.itemsMargin.bottom;
				for(int i=0; i<this.itemCount;i++)
				{
					if(this.items[i]!=null)
					{
						tempRect.x += this.itemsMargin.left;
						this.items[i].baseRect = this.rect;
						this.items[i].isRectStatic = false;
                        this.items[i].positionAndSize.x = 0;
						this.items[i].init(this, tempRect);
						tempRect.x += this.itemsMargin.right;
						tempRect.x += this.items[i].rect.width;
					}
				}
				this.scrollArea.width = tempRect.x;
				this.scrollArea.height = tempRect.height;
				break;
			case iGUIListDirection.BottomToTop:
				tempRect.width -= this.root.guiSkin.verticalScrollbar.fixedWidth + 2;
				tempRect.x += this.itemsMargin.left;
				tempRect.width -= this.itemsMargin.left + this.itemsMargin.right;
				// Iterating from the last index stacks the last item at the top of the content and
				// the first item lowest.
				for(int i=this.itemCount-1; i>=0;i--)
				{
					if(this.items[i]!=null)
					{
						
						tempRect.y += this.itemsMargin.top;
						this.items[i].baseRect = this.rect;
						this.items[i].isRectStatic = false;
                        this.items[i].positionAndSize.y = 0;
						this.items[i].init(this, tempRect);
						tempRect.y += this.itemsMargin.bottom;
						
						tempRect.y += this.items[i].rect.height;
					}
				}
				this.scrollArea.height = tempRect.y;
				this.scrollArea.width = tempRect.width;
                // When the content is shorter than the view, scrollRect shrinks and moves down by
                // the difference so items sit against the bottom edge. For example, a view 300
                // high with content 115 shifts y by 185 and leaves height 115.
                if (scrollArea.height < rect.height)
                {
                    scrollRect.height -= rect.height - scrollArea.height;
                    scrollRect.y += rect.height - scrollArea.height;
                }
				break;
			case iGUIListDirection.RightToLeft:
				tempRect.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2;
				tempRect.y += this.itemsMargin.top;
				tempRect.height -= this.itemsMargin.top + this.itemsMargin.bottom;
				for(int i=this.itemCount-1; i>=0; i--)
				{
					if(this.items[i]!=null)
					{
						tempRect.x += this.itemsMargin.left;
						this.items[i].baseRect = this.rect;
						this.items[i].isRectStatic = false;
                        this.items[i].positionAndSize.x = 0;
						this.items[i].init(this, tempRect);
						tempRect.x += this.itemsMargin.right;
						tempRect.x += this.items[i].rect.width;
					}
				}
				this.scrollArea.width = tempRect.x;
				this.scrollArea.height = tempRect.height;
                // Horizontal counterpart: short right-to-left content is pushed against the right
                // edge.
                if (scrollArea.width < rect.width)
                {
                    scrollRect.width -= rect.width - scrollArea.width;
                    scrollRect.x += rect.width - scrollArea.width;
                }
				break;
			}
			// Trailing padding is added to both extents regardless of direction.
			this.scrollArea.height += padding.bottom;
			this.scrollArea.width += padding.right;
			
			this.originalScrollArea = this.scrollArea;
			
			// Example: content 400 high, view 300, horizontal scrollbar 15 gives
			// maxScrollPosition.y = 115 with scrollbars shown and 100 when they are hidden.
			this.maxScrollPosition.x = this.scrollArea.width-this.rect.width;
			this.maxScrollPosition.y = this.scrollArea.height-this.rect.height;
			
			if(!this.hideScrollBars)
			{
				this.maxScrollPosition.x += this.root.guiSkin.verticalScrollbar.fixedWidth;
				this.maxScrollPosition.y += this.root.guiSkin.horizontalScrollbar.fixedHeight;
			}
		}

		/// <summary>
		/// After the base move, scrollRect is shifted by the same animation diff. selfCalling true
		/// stops the base diff from being applied a second time.
		/// </summary>
		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			updatePositionDiff(this.animPositionDiff, true);
		}
		
		/// <summary>
		/// scrollRect is kept separately from rect, so it must follow every position diff. The base
		/// handling runs only when called from outside.
		/// </summary>
		public override void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
		{
            if(!selfCalling)
            {
                base.updatePositionDiff(animPositionDiff, false);
            }
			scrollRect.x += animPositionDiff.x;
			scrollRect.y += animPositionDiff.y;
		}
		
		protected override void beforeDraw()
		{
			base.beforeDraw();
			// Whenever the pointer is outside this box, hover is suppressed for every child.
			if(!isMouseOver)
			{
				foreach(iGUIElement child in m_items)
				{
					child.dontAllowMouseOver();
				}
			}
		}

        #region Touch input

        /// <summary>
        /// Order: beforeDraw, swap to the empty skin only around BeginScrollView to hide the
        /// scrollbars, draw the children and deferred late draws inside the clipped view, handle
        /// touch phases, then EndScrollView and base.draw.
        /// </summary>
        internal override void draw()
        {
            beforeDraw();
            if (hideScrollBars)
            {
                GUI.skin = root.emptySkin;
            }
            // The scroll view's result, for example from scrollbar drags, goes to tempScrollPos so
            // it cannot move a locked or scrollbar-ignoring list.
            if (isLocked || ignoreScrollBars)
            {
                tempScrollPos = GUI.BeginScrollView(scrollRect, scrollPosition, scrollArea);
            }
            else
            {
                scrollPosition = GUI.BeginScrollView(scrollRect, scrollPosition, scrollArea);
            }
            if (hideScrollBars)
            {
                GUI.skin = iGUIRoot.skin;
            }
            drawItems();
            // Deferred elements queued on the root are drawn here, inside this view's clipping and
            // offset, and the shared queue is then cleared.
            foreach (iGUIElement le in iGUIRoot._itemsToDrawLater)
            {
                le.lateDraw();
            }
            iGUIRoot._itemsToDrawLater.Clear();
            if (iGUIRoot.hasTouch)
            {
                switch (iGUIRoot.touch.phase)
                {
                    // A touch start stops any fling. The shared drag slot is claimed only if it is
                    // free and the touch lies inside this box, so whichever list reaches this
                    // check first in the frame keeps it.
                    case TouchPhase.Began:
                        this.velocity = Vector2.zero;
                        if (iGUIRoot._draggedElement == null)
                        {
                            if (this.getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D))
                            {
                                iGUIRoot._draggedElement = this;
                            }
                        }
                        break;

                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        // On release the fling velocity comes from GestureManager in GUI units.
                        // Any axis whose totalDragDelta never received the 100000 marker (it never
                        // passed the dead zone) is zeroed, so small movements do not fling. The
                        // slot is then freed.
                        if (iGUIRoot._draggedElement == this)
                        {
                            this.velocity = GestureManager.velocityVector / root.dpiScale;

                            if (totalDragDelta.x < 90000)
                            {
                                this.velocity.x = 0;
                            }
                            if (totalDragDelta.y < 90000)
                            {
                                this.velocity.y = 0;

                            }
                            iGUIRoot._draggedElement = null;
                        }
                        break;

                }
                // A tap cancels any fling velocity.
                if (isTapped)
                {
                    this.velocity = Vector2.zero;
                }
            }

            GUI.EndScrollView();

            base.draw();
        }

        /// <summary>
        /// Runs in three parts, skipped entirely when isLocked or passive. While this list owns the
        /// drag, pointer movement scrolls it. While nothing is dragged, bounce and velocity ease to
        /// zero and velocity is integrated. Finally, with bounceEffect, overscroll is moved into
        /// bouncePosition and scrollArea. When another element owns the drag, only the last part
        /// runs.
        /// </summary>
        void Update()
        {
            if (!isLocked && !passive)
            {
                if (iGUIRoot._draggedElement == this)
                {
                    if (iGUIRoot.touch.phase != TouchPhase.Began)
                    {
                        // The delta is skipped on the Began frame, when lastMousePositionGUI2D may
                        // still hold the pre-touch position.
                        dragDelta = iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D;
                        totalDragDelta += dragDelta;

                        if (Mathf.Abs(this.totalDragDelta.x) > dragDeadZone.x)
                        {
                            // Pinning the total keeps the axis past the dead zone for the rest of
                            // the drag and marks it for the release check. For example, with dead
                            // zone 10 and deltas of 4 each frame, the third frame gives 12, the
                            // total is pinned, and the view scrolls 4/dpiScale that frame.
                            totalDragDelta.x = 100000;
                            // Subtracting makes content follow the finger: dragging down lowers
                            // the offset.
                            this.scrollPosition.x -= this.dragDelta.x / this.root.dpiScale;
                        }

                        if (Mathf.Abs(this.totalDragDelta.y) > dragDeadZone.y)
                        {
                            totalDragDelta.y = 100000;
                            this.scrollPosition.y -= this.dragDelta.y / this.root.dpiScale;
                        }
                    }
                    else
                    {
                        // On the Began frame, a list that ignores scrollbars adopts the position
                        // the scroll view last produced.
                        if (ignoreScrollBars)
                            this.scrollPosition = tempScrollPos;
                    }
                }
                else if (iGUIRoot._draggedElement == null)
                {
                    // Reset so the next drag has to pass the dead zone again.
                    totalDragDelta = Vector2.zero;
                    if (bounceEffect)
                    {
                        // While bouncePosition is above 0.1 (overscrolled past the end),
                        // scrollPosition is pinned to max plus bounce, so easing bounce to zero
                        // springs the list back. The negative side is handled through scrollArea
                        // below.
                        this.bouncePosition = iGUIRoot.Vector2Update(this.bouncePosition, Vector2.zero, this.bounceBreakSpeed);
                        switch (this.direction)
                        {
                            case iGUIListDirection.TopToBottom:
                            case iGUIListDirection.BottomToTop:
                                if (this.bouncePosition.y > 0.1f)
                                {
                                    this.scrollPosition.y = this.maxScrollPosition.y + this.bouncePosition.y;
                                }
                                break;
                            case iGUIListDirection.LeftToRight:
                            case iGUIListDirection.RightToLeft:
                                if (this.bouncePosition.x > 0.1f)
                                {
                                    this.scrollPosition.x = this.maxScrollPosition.x + this.bouncePosition.x;
                                }
                                break;
                        }
                    }
                    // Velocity decays toward zero at brakeSpeed before being integrated over
                    // root.deltaTime.
                    this.velocity = iGUIRoot.Vector2Update(this.velocity, Vector2.zero, this.brakeSpeed);
                    this.scrollPosition += this.velocity * this.root.deltaTime;
                }
                if (bounceEffect)
                {
                    // scrollArea is restored each frame and then enlarged by the absolute bounce,
                    // so the scroll view admits the overscroll offset.
                    this.scrollArea = this.originalScrollArea;

                    switch (this.direction)
                    {
                        case iGUIListDirection.TopToBottom:
                        case iGUIListDirection.BottomToTop:
                            // Past the start, the negative offset accumulates into bouncePosition,
                            // clamped to [-bounceMaxDistance, 0], and scrollPosition is held at 0.
                            // For example, scroll -30 gives bounce -30, scrollArea.y -30 and
                            // height +30.
                            if (this.scrollPosition.y < 0)
                            {
                                this.bouncePosition.y += this.scrollPosition.y;
                                this.bouncePosition.y = Mathf.Clamp(this.bouncePosition.y, -this.bounceMaxDistance, 0);
                                this.scrollPosition.y = 0;
                            }
                            else if (this.scrollPosition.y > this.maxScrollPosition.y)
                            {
                                this.bouncePosition.y = this.scrollPosition.y - this.maxScrollPosition.y;
                                this.bouncePosition.y = Mathf.Clamp(this.bouncePosition.y, 0, this.bounceMaxDistance);
                            }
                            // Only non-positive or tiny values pass this test, and only negative
                            // ones actually shift the content origin.
                            if (this.bouncePosition.y < 0.1f)
                            {
                                this.scrollArea.y += this.bouncePosition.y;
                            }
                            this.scrollArea.height += Mathf.Abs(this.bouncePosition.y);
                            break;
                        case iGUIListDirection.LeftToRight:
                        case iGUIListDirection.RightToLeft:
                            if (this.scrollPosition.x < 0)
                            {
                                this.bouncePosition.x += this.scrollPosition.x;
                                this.bouncePosition.x = Mathf.Clamp(this.bouncePosition.x, -this.bounceMaxDistance, 0);
                                this.scrollPosition.x = 0;
                            }
                            else if (this.scrollPosition.x > this.maxScrollPosition.x)
                            {
                                this.bouncePosition.x = this.scrollPosition.x - this.maxScrollPosition.x;
                                this.bouncePosition.x = Mathf.Clamp(this.bouncePosition.x, 0, this.bounceMaxDistance);
                            }
                            if (this.bouncePosition.x < 0.1f)
                            {
                                this.scrollArea.x += this.bouncePosition.x;
                            }
                            this.scrollArea.width += Mathf.Abs(this.bouncePosition.x);
                            break;
                    }
                }
            }
        }

        #endregion

        public override void onCreate()
        {
            base.onCreate();
            // When all four positionAndSize values are approximately 0.5 after base.onCreate,
            // width and height become 1 while x and y stay 0.5.
            if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
            {
                positionAndSize.width = 1; positionAndSize.height = 1;
            }
        }

        /// <summary>
        /// Returns -1 outside the box. Inside, it returns the index of the first non-null item
        /// whose midpoint lies beyond the position in the list's direction, or itemCount if there
        /// is none. For example, TopToBottom midpoints at y 30 and 80 with position y 50 return 1.
        /// The comparison flips for BottomToTop and RightToLeft.
        /// </summary>
        public override int positionToChildOrder(Vector2 position)
        {
            Rect absoluteRect = getAbsoluteRect();
            int result = -1;
            if (absoluteRect.Contains(position))
            {
                result = itemCount;
                switch (direction)
                {
                    case iGUIListDirection.BottomToTop:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect absoluteRectI = items[i].getAbsoluteRect();
                                if (absoluteRectI.y + 0.5f * absoluteRectI.height < position.y)
                                {
                                    return i;
                                }
                            }
                        }
                        break;
                    case iGUIListDirection.TopToBottom:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect absoluteRectI = items[i].getAbsoluteRect();
                                if (absoluteRectI.y + 0.5f * absoluteRectI.height > position.y)
                                {
                                    return i;
                                }
                            }
                        }
                        break;
                    case iGUIListDirection.LeftToRight:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect absoluteRectI = items[i].getAbsoluteRect();
                                if (absoluteRectI.x + 0.5f * absoluteRectI.width > position.x)
                                {
                                    return i;
                                }
                            }
                        }
                        break;
                    case iGUIListDirection.RightToLeft:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect absoluteRectI = items[i].getAbsoluteRect();
                                if (absoluteRectI.x + 0.5f * absoluteRectI.width < position.x)
                                {
                                    return i;
                                }
                            }
                        }
                        break;
                }
            }
            return result;
        }

        #region iTween!

        public void scrollToBottom()
        {
            scrollToBottom(1.0f);
        }

        public void scrollToBottom(float time)
        {
            // Target offset is content height minus view height plus the horizontal scrollbar
            // height. For example, 500 - 300 + 15 tweens to 215.
            scrollToVertical(scrollArea.height - scrollRect.height + iGUIRoot.skin.horizontalScrollbar.fixedHeight, time);
        }

        public void scrollToRight()
        {
            scrollToRight(1.0f);
        }

        public void scrollToRight(float time)
        {
            // Horizontal counterpart: content width minus view width plus the vertical scrollbar
            // width.
            scrollToHorizontal(scrollArea.width - scrollRect.width + iGUIRoot.skin.verticalScrollbar.fixedWidth, time);
        }

        public void scrollToTop()
        {
            scrollToTop(1.0f);
        }

        public void scrollToTop(float time)
        {
            scrollToVertical(0, time);
        }

        public void scrollToLeft()
        {
            scrollToLeft(1.0f);
        }

        public void scrollToLeft(float time)
        {
            scrollToHorizontal(0, time);
        }

        public void scrollTo(Vector2 targetPosition)
        {
            scrollTo(targetPosition, 1.0f);
        }

        /// <summary>
        /// Tweens from the current offset with easeOutQuad. iTweeniGUI calls the method named in
        /// "onupdate" on this GameObject every step, so renaming setScrollPosition or the axis
        /// setters breaks these tweens.
        /// </summary>
        public void scrollTo(Vector2 targetPosition, float time)
        {
            Hashtable ht = new Hashtable();
            ht.Add("from", scrollPosition);
            ht.Add("to", targetPosition);
            ht.Add("time", time);
            ht.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
            ht.Add("onupdate", "setScrollPosition");
            iTweeniGUI.ValueTo(this.gameObject, ht);
        }

        public void scrollToVertical(float targetPosition, float time)
        {
            Hashtable ht = new Hashtable();
            ht.Add("from", scrollPosition.y);
            ht.Add("to", targetPosition);
            ht.Add("time", time);
            ht.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
            ht.Add("onupdate", "setVerticalScrollPosition");
            iTweeniGUI.ValueTo(this.gameObject, ht);
        }

        public void scrollToHorizontal(float targetPosition, float time)
        {
            Hashtable ht = new Hashtable();
            ht.Add("from", scrollPosition.x);
            ht.Add("to", targetPosition);
            ht.Add("time", time);
            ht.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
            ht.Add("onupdate", "setHorizontalScrollPosition");
            iTweeniGUI.ValueTo(this.gameObject, ht);
        }


        /// <summary>
        /// Tween callback for vertical scrolling; the value is stored without clamping.
        /// </summary>
        public void setVerticalScrollPosition(float newPosition)
        {
            scrollPosition.y = newPosition;
        }

        public void setHorizontalScrollPosition(float newPosition)
        {
            scrollPosition.x = newPosition;
        }


        public void setScrollPosition(Vector2 newPosition)
        {
            scrollPosition = newPosition;
        }

        #endregion

        /// <summary>
        /// The refresh request follows ignoreDisabledElements alone; with it false this returns
        /// false whatever the children do.
        /// </summary>
        protected override bool needsRefresh()
        {
            return ignoreDisabledElements;
        }
    }
}
