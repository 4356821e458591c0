using UnityEngine;
using System.Collections;
using System;

namespace iGUI
{
	/// <summary>
	/// This element, primarily a container, is a scrollable region of variable size that can cotain other elements in various layouts. It also optionally has scrollbars that enable an extended area to be viewed in a smaller region.
	/// </summary>
	[AddComponentMenu("iGUI/Elements/ScrollView")]
	public class iGUIScrollView : iGUIElement
	{
		#region Public variables section
		public Vector2 scrollPosition = Vector2.zero;
		
		/// <summary>
		/// This value indicates what kind of layout is used when fitting its children into the drawing area.
		/// </summary>
		public iGUILayout layout = iGUILayout.Free;
		
		/// <summary>
		/// This value indicates whether element sequence is in direct or reverse order in iGUILayout.Vertical and iGUILayout.Horizontal layouts.
		/// </summary>
		public bool reverseOrder = false;
		
		/// <summary>
		/// If this value is true, positions of disabled elements are ignored by this element's layout. It is set to false by default.
		/// </summary>
		public bool ignoreDisabledElements = false;
		
		/// <summary>
		/// This variable specifies paddings between the boundaries of the element and its children in the current layout.
		/// </summary>
		public RectOffset padding = new RectOffset();
		
		/// <summary>
		/// This variable specifies margins between its children items.
		/// </summary>
		public RectOffset itemsMargin = new RectOffset();
		
		/// <summary>
		/// Specify this value as true if the horizontal area is 'rect.width * areaWidth' big, false if the horizontal area is 'areaWidth' big.
		/// </summary>
		public bool isAreaWidthRelative = true;
		
		/// <summary>
		/// Specify the width of drawable horizontal area of this element. Set it as relative or absolute by setting isAreaWidthRelative variable.
		/// </summary>
		public float areaWidth = 2.0f;
		
		/// <summary>
		/// Specify this value as true if the vertical area is 'rect.height * areaHeight' big, false if the vertical area is 'areaHeight' big.
		/// </summary>
		public bool isAreaHeightRelative = true;
		
		/// <summary>
		/// Specify the height of drawable vertical area of this element. Set it as relative or absolute by setting isAreaHeightRelative variable.
		/// </summary>
		public float areaHeight = 2.0f;
		
		/// <summary>
		/// This value enables always showing horizontal scrollbar.
		/// </summary>
		public bool alwaysShowHorizontalScrollbar = false;
		
		/// <summary>
		/// This value enables always showing vertical scrollbar.
		/// </summary>
		public bool alwaysShowVerticalScrollbar = false;
		#endregion
		
		#region Protected variables section
		protected Rect scrollArea = new Rect(0,0,0,0);
		protected Rect originalScrollArea = new Rect(0,0,0,0);
		private Vector2 bouncePosition = Vector2.zero;
		private Vector2 maxScrollPosition = Vector2.zero;
		protected Vector2 velocity;
		protected bool dragged = false;
		protected Vector2 dragDelta = Vector2.zero;
		#endregion

		#region Scroll behaviour section
		/// <summary>
		/// This value indicates the friction of scrolling.
		/// </summary>
		public float brakeSpeed = 5.0f;
		
		/// <summary>
		/// When this value is true, dragging the scroll with a finger is disabled.
		/// </summary>
		public bool isLocked = false;
		
		/// <summary>
		/// Setting this to true hides the automatically created scrollbars on both sides of the scroll view element.
		/// </summary>
		public bool hideScrollBars = false;
		
		/// <summary>
		/// Setting this to true ignores scrollbars. This is useful when you create your own scrollbars input system and don't want system to scroll according to scroll bars.
		/// </summary>
		public bool ignoreScrollBars = false;
		
		/// <summary>
		/// Setting this to true enables scrolling right and left beyond the boundaries.
		/// </summary>
		public bool horizontalBounceEffect = false;
		
		/// <summary>
		/// Setting this to true enables scrolling upwards and downwards beyond the boundaries.
		/// </summary>
		public bool verticalBounceEffect = false;
		
		/// <summary>
		/// This value indicates the friction of bouncing.
		/// </summary>
		public float bounceBreakSpeed = 10.0f;
		
		/// <summary>
		/// This value defines the maximum distance bounce can go outwards. In pixels.
		/// </summary>
		public float bounceMaxDistance = 100.0f;
		
		/// <summary>
		/// This value defines the minimum distance required in a pixel value to register swe as a drag horizontally or vertically.
		/// </summary>
		public Vector2 dragDeadZone = new Vector2(10,10);
		protected Vector2 totalDragDelta = Vector2.zero;
		protected Vector2 tempScrollPos = Vector2.zero;
		#endregion
		
		#region Public methods section
		/// <summary>
		/// To create and add an element to the scrollview by using Smart Object Loader. Smart object with the specified name must be defined in SmartObjectLoader.
		/// </summary>
		public iGUIElement addSmartObject(string smartObjectName)
		{
			GameObject go = SmartObjectLoader.getSmartObject(smartObjectName);
			
			if(go != null) {
				try {				
					GameObject smartObjectInstance = (GameObject)GameObject.Instantiate(go);
					smartObjectInstance.transform.parent = this.transform;
					iGUIElement newElement = smartObjectInstance.GetComponent<iGUIElement>();
					iGUISmartObject smartObject = smartObjectInstance.GetComponent<iGUISmartObject>();
					if(smartObject != null) {
						smartObject.variableName = "_noname_";
						smartObject.codeComponent = smartObjectInstance.AddComponent(smartObject.codeTypeName);
						smartObject.codeType = smartObject.codeComponent.GetType();
					}
					refreshRect();
					return newElement;
				} catch {
					Debug.LogError("Smart object with name "+ smartObjectName +" cannot created.");
				}
			}
			return null;
		}
		
		private T _addElement<T>() where T : iGUIElement {
			GameObject go = new GameObject();
			T element = go.AddComponent<T>();
			element.onCreate();
			element.transform.parent = this.transform;
			element.name = this.transform.GetChildCount().ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type to the scrollview.
		/// </summary>
		public T addElement<T>() where T : iGUIElement {
			T element = _addElement<T>();
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and name to the scrollview.
		/// </summary>
		public T addElement<T>(string name) where T : iGUIElement {
			T element = _addElement<T>();
			element.name = this.transform.GetChildCount().ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name and order to the scrollview.
		/// </summary>		
		public T addElement<T>(int order, string name) where T : iGUIElement {
			T element = _addElement<T>();
			element.name = order.ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and order to the scrollview.
		/// </summary>		
		public T addElement<T>(int order) where T : iGUIElement {
			T element = _addElement<T>();
			element.name = order.ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and position to the scrollview.
		/// </summary>		
		public T addElement<T>(Rect positionAndSize) where T : iGUIElement {
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name and position to the scrollview.
		/// </summary>
		public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement {
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = this.transform.GetChildCount().ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name, order and position to the scrollview.
		/// </summary>
		public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement {
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, order and position to the scrollview.
		/// </summary>
		public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement {
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return element;
		}
		
		private iGUIElement _addElement(string elementTypeName) {
			GameObject go = new GameObject();
			iGUIElement element = (iGUIElement)go.AddComponent(elementTypeName);
			element.onCreate();
			element.transform.parent = this.transform;
			element.name = this.transform.GetChildCount().ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type to the scrollview.
		/// </summary>
		public iGUIElement addElement(string elementTypeName) {
			iGUIElement element = _addElement(elementTypeName);
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and name to the scrollview.
		/// </summary>
		public iGUIElement addElement(string elementTypeName, string name) {
			iGUIElement element = _addElement(elementTypeName);
			element.name = this.transform.GetChildCount().ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name and order to the scrollview.
		/// </summary>		
		public iGUIElement addElement(string elementTypeName, int order, string name) {
			iGUIElement element = _addElement(elementTypeName);
			element.name = order.ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and order to the scrollview.
		/// </summary>		
		public iGUIElement addElement(string elementTypeName, int order) {
			iGUIElement element = _addElement(elementTypeName);
			element.name = order.ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type and position to the scrollview.
		/// </summary>		
		public iGUIElement addElement(string elementTypeName, Rect positionAndSize) {
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name and position to the scrollview.
		/// </summary>
		public iGUIElement addElement(string elementTypeName, string name, Rect positionAndSize) {
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = this.transform.GetChildCount().ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, name, order and position to the scrollview.
		/// </summary>
		public iGUIElement addElement(string elementTypeName, int order, string name, Rect positionAndSize) {
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() +"-"+ name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type, order and position to the scrollview.
		/// </summary>
		public iGUIElement addElement(string elementTypeName, int order, Rect positionAndSize) {
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() +"-"+ element.GetType().ToString().Replace("iGUI","").Replace(".","");
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type to the scrollview, but does not initialize the scrollview element immediately. This method is useful to batch adding items in one call. Actually initialization is not done in this method.
		/// </summary>
		public T addElementSilent<T>() where T : iGUIElement {
			T element = _addElement<T>();
			return element;
		}
		
		/// <summary>
		/// To create and add an element of the specified type to the scrollview, but does not initialize the scrollview element immediately. This method is useful to batch adding items in one call. Actually initialization is not done in this method.
		/// </summary>
		public iGUIElement addElementSilent(string elementTypeName) {
			iGUIElement element = _addElement(elementTypeName);
			return element;
		}
		
		/// <summary>
		/// To create and add an element to the scrollview by using Smart Object Loader, but does not initialize the scrollview element immediately. This method is useful to batch adding items in one call. Actually initialization is not done in this method. Smart object with the specified name must be defined in SmartObjectLoader.
		/// </summary>
		public iGUIElement addSmartObjectSilent(string smartObjectName)
		{
			GameObject go = SmartObjectLoader.getSmartObject(smartObjectName);
			
			if(go != null) {
				try {
					GameObject smartObjectInstance = (GameObject)GameObject.Instantiate(go);
					smartObjectInstance.transform.parent = this.transform;
					iGUIElement newElement = smartObjectInstance.GetComponent<iGUIElement>();
					iGUISmartObject smartObject = smartObjectInstance.GetComponent<iGUISmartObject>();
					if(smartObject != null) {
						smartObject.variableName = "_noname_";
						smartObject.codeComponent = smartObjectInstance.AddComponent(smartObject.codeTypeName);
						smartObject.codeType = smartObject.codeComponent.GetType();
					}
					return newElement;
				} catch {
					Debug.LogError("Smart object with name "+ smartObjectName +" cannot created.");
				}
			}
			return null;
		}
		
		/// <summary>
		/// This method removes the specified element from the scrollview, without initializing positions of the other items.
		/// </summary>
		public bool removeElementSilent(iGUIElement element) {
			bool exists = false;
			foreach(iGUIElement _element in allItems) {
				if(_element == element) exists = true;
			}
				
			if(exists == true) {
				GameObject.DestroyImmediate(element.gameObject);
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// This method removes the specified element from the scrollview, and initializes positions of the other items.
		/// </summary>
		public bool removeElement(iGUIElement element) {
			bool exists = false;
			foreach(iGUIElement _element in allItems) {
				if(_element == element) exists = true;
			}
				
			if(exists == true) {
				GameObject.DestroyImmediate(element.gameObject);
				refreshRect();
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// This method removes all the items in the scrollview.
		/// </summary>
		public void removeAll() {
			foreach(iGUIElement element in items) {
				if(element != null) {
					GameObject.DestroyImmediate(element.gameObject);
				}
			}
			refreshRect();
		}
		
		/// <summary>
		/// To initialize positions, sizes and other things after setting new values. This is useful when you change values during runtime. This method is done automatically the first time when the element is initalized.
		/// </summary>
		public override void refreshRect() {
			rect = generateRect(containerRect, positionAndSize);
			
			m_center = getRectCenter(rect);
		    scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
		    scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);
			
			if(isRectStatic == false) {
				Rect rootRect = root.containerRect;
				Vector2 nxydiff = iGUIUtil.scalePoint(getXYDiff(false), root.dpiCenter, root.dpiScale);
				rootRect.x = -nxydiff.x * (1/root.dpiScale);
				rootRect.y = -nxydiff.y * (1/root.dpiScale);
				scaledCenter = iGUIUtil.scalePoint(m_center, getRectCenter(rootRect), root.dpiScale);
			}

			fetchItems(ignoreDisabledElements);
			afterInit();

			//calculate scroll rect...
			if(isAreaWidthRelative) {
				scrollArea.width = (int)(rect.width * areaWidth);
			} else {
				scrollArea.width = (int)areaWidth;
			}
			
			if(isAreaHeightRelative) {
				scrollArea.height = (int)(rect.height * areaHeight);
			} else {
				scrollArea.height = (int)areaHeight;
			}
			originalScrollArea = scrollArea;
			
			Rect _rect = rect;
			rect = scrollArea;
			initItems();
			rect = _rect;
			
			maxScrollPosition.x = (scrollArea.width - rect.width);
			maxScrollPosition.y = (scrollArea.height - rect.height);
			
			if(hideScrollBars == false) {
				maxScrollPosition.x += root.guiSkin.verticalScrollbar.fixedWidth;
				maxScrollPosition.y += root.guiSkin.horizontalScrollbar.fixedHeight;
			}
		}
		
		/// <summary>
		/// This method is done automatically the first time when the element is created.
		/// </summary>
		public override void onCreate()
		{
			base.onCreate();
			if( (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)) ) {
				positionAndSize.width = 1.0f;
				positionAndSize.height = 1.0f;
			}
		}
		
		/// <summary>
		/// Returns the cumulative distance between itself and its furthest parent on the screen.
		/// </summary>
		public override Vector2 getXYDiff(bool self) {
			if(self == true) {
				if(isRectStatic) {
					return -scrollPosition;
				} else {
					return container.getXYDiff(false) - scrollPosition;
				}
			} else {
				
				if(isRectStatic) {
					return new Vector2(rect.x,rect.y) - scrollPosition;
				} else {
					return container.getXYDiff(false) + new Vector2(rect.x,rect.y) - scrollPosition;
				}
			}
		}
		
		protected override void beforeDraw()
		{
			base.beforeDraw();

			if(isMouseOver == false) {
				foreach(iGUIElement element in m_items) {
					element.dontAllowMouseOver();
				}
			}
		}
		
		internal override void draw()
		{
			beforeDraw();
			
			if(hideScrollBars == true) {
				GUI.skin = root.emptySkin;
			}
			
			//prepare scroll area
			if(alwaysShowHorizontalScrollbar == true) {
				if(scrollArea.width < rect.width) {
					scrollPosition.x = 0;
					scrollArea.width = rect.width;
				}
			}
			if(alwaysShowVerticalScrollbar == true) {
				if(scrollArea.height < rect.height) {
					scrollPosition.y = 0;
					scrollArea.height = rect.height;
				}
			}
			
			//draw
			if(isLocked == true || ignoreScrollBars == true) {
				tempScrollPos = GUI.BeginScrollView(rect, scrollPosition, scrollArea, alwaysShowHorizontalScrollbar, alwaysShowVerticalScrollbar);
			} else {
				scrollPosition = GUI.BeginScrollView(rect, scrollPosition, scrollArea, alwaysShowHorizontalScrollbar, alwaysShowVerticalScrollbar);
			}
			
			if(hideScrollBars == true) {
				GUI.skin = iGUIRoot.skin;
			}
			
			drawItems();
			
			foreach(iGUIElement item in iGUIRoot._itemsToDrawLater) item.lateDraw();
			iGUIRoot._itemsToDrawLater.Clear();
			
			//set drag values if not dragged
			if(iGUIRoot.hasTouch) {
				switch(iGUIRoot.touch.phase) {
					case TouchPhase.Began:
						velocity = Vector2.zero;
						if(iGUIRoot._draggedElement == null) {
							if(getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D)) iGUIRoot._draggedElement = this;
						}
					break;
					case TouchPhase.Ended:
					case TouchPhase.Canceled:
						if(iGUIRoot._draggedElement == this) {
							velocity = GestureManager.velocityVector / root.dpiScale;
							if(totalDragDelta.x < 90000) velocity.x = 0;
							if(totalDragDelta.y < 90000) velocity.y = 0;
							iGUIRoot._draggedElement = null;
						}
					break;
				}
				if(isTapped) velocity = Vector2.zero;
			}
			GUI.EndScrollView();
			base.draw();
		}
		
		#endregion
		
		#region Private methods section
		void Update() {
			if(isLocked == false && passive == false) {
				if(iGUIRoot._draggedElement == this) {
					if(iGUIRoot.touch.phase != TouchPhase.Began) {
						//calculate drag
						dragDelta = iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D;
						totalDragDelta += dragDelta;
						if(Mathf.Abs(totalDragDelta.x) > dragDeadZone.x) {
							totalDragDelta.x = 100000; //flag
							scrollPosition.x -= dragDelta.x / root.dpiScale;
						}
						if(Mathf.Abs(totalDragDelta.y) > dragDeadZone.y) {
							totalDragDelta.y = 100000; //flag
							scrollPosition.y -= dragDelta.y / root.dpiScale;
						}
					} else {
						if(ignoreScrollBars == true) scrollPosition = tempScrollPos;
					}
				} else if(iGUIRoot._draggedElement == null) {
					totalDragDelta = Vector2.zero;
					if(horizontalBounceEffect || verticalBounceEffect) {
						bouncePosition = iGUIRoot.Vector2Update(bouncePosition, Vector2.zero, bounceBreakSpeed);
						if(bouncePosition.y > 0.1f) {
							scrollPosition.y = maxScrollPosition.y + bouncePosition.y;
						}
						if(bouncePosition.x > 0.1f) {
							scrollPosition.x = maxScrollPosition.x + bouncePosition.x;
						}
					}
					velocity = iGUIRoot.Vector2Update(velocity, Vector2.zero, brakeSpeed);
					scrollPosition += velocity * root.dpiScale * root.deltaTime;
				}
				
				if(horizontalBounceEffect || verticalBounceEffect) {
					scrollArea = originalScrollArea;
					if(scrollPosition.x < 0) {
						bouncePosition.x += scrollPosition.x;
						bouncePosition.x = Mathf.Clamp(bouncePosition.x, -bounceMaxDistance, 0);
						scrollPosition.x = 0;
					} else if(scrollPosition.x > maxScrollPosition.x) {
						bouncePosition.x = scrollPosition.x - maxScrollPosition.x;
						bouncePosition.x = Mathf.Clamp(bouncePosition.x, 0, bounceMaxDistance);
					}
					if(scrollPosition.y < 0) {
						bouncePosition.y += scrollPosition.y;
						bouncePosition.y = Mathf.Clamp(bouncePosition.y, -bounceMaxDistance, 0);
						scrollPosition.y = 0;
					} else if(scrollPosition.y > maxScrollPosition.y) {
						bouncePosition.y = scrollPosition.y - maxScrollPosition.y;
						bouncePosition.y = Mathf.Clamp(bouncePosition.y, 0, bounceMaxDistance);
					}
					
					if(horizontalBounceEffect == false) bouncePosition.x = 0;
					if(verticalBounceEffect == false) bouncePosition.y = 0;
					
					if(bouncePosition.x < 0.1f) scrollArea.x += bouncePosition.x;
					if(bouncePosition.y < 0.1f) scrollArea.y += bouncePosition.y;
					scrollArea.width += Mathf.Abs(bouncePosition.x);
					scrollArea.height += Mathf.Abs(bouncePosition.y);
				}
			}
		}
		
		internal protected override void initItems()
		{
			Rect _rect = rect;
			
			_rect.x = padding.left;
			_rect.y = padding.top;
			_rect.width -= padding.left + padding.right;
			_rect.height -= padding.top + padding.bottom;
			
			if(Application.isPlaying == true) {
				injectVariables();
			}
			
			if(reverseOrder) System.Array.Reverse(m_items);
			switch(layout) {
				case iGUILayout.Free:
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
						}
					}
					break;
				case iGUILayout.Vertical:
					_rect.x += itemsMargin.left;
					_rect.width -= itemsMargin.left + itemsMargin.right;
					if(itemCount > 1) _rect.height = (_rect.height - (itemsMargin.top+itemsMargin.bottom)*itemCount)/itemCount;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.y += itemsMargin.top;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.y += itemsMargin.bottom;
							_rect.y += _rect.height;
						}
					}
					break;
				case iGUILayout.Horizontal:
					_rect.y += itemsMargin.top;
					_rect.height -= itemsMargin.top + itemsMargin.bottom;
					if(itemCount > 1) _rect.width = (_rect.width - (itemsMargin.left+itemsMargin.right)*itemCount)/itemCount;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.x += itemsMargin.left;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.x += itemsMargin.right;
							_rect.x += _rect.width;
						}
					}
					break;
				case iGUILayout.VerticalDense:
					_rect.x += itemsMargin.left;
					_rect.width -= itemsMargin.left + itemsMargin.right;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.y += itemsMargin.top;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.y = items[i].rect.y;
							_rect.y += itemsMargin.bottom;
							_rect.y += items[i].rect.height;
						}
					}
					break;
				case iGUILayout.HorizontalDense:
					_rect.y += itemsMargin.top;
					_rect.height -= itemsMargin.top + itemsMargin.bottom;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.x += itemsMargin.left;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.x = items[i].rect.x;
							_rect.x += itemsMargin.right;
							_rect.x += items[i].rect.width;
						}
					}
					break;
				case iGUILayout.VerticalDenseFromBottom:
					_rect.x += itemsMargin.left;
					_rect.width -= itemsMargin.left + itemsMargin.right;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.height -= itemsMargin.bottom;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.height = (items[i].rect.y - _rect.y - itemsMargin.top);
						}
					}
					break;
				case iGUILayout.HorizontalDenseFromRight:
					_rect.y += itemsMargin.top;
					_rect.height -= itemsMargin.top + itemsMargin.bottom;
					for(int i=0; i < itemCount; i++) {
						if(items[i] != null) {
							_rect.width -= itemsMargin.right;
							items[i].baseRect = rect;
							items[i].isRectStatic = false;
							items[i].init(this, _rect);
							_rect.width = (items[i].rect.x - _rect.x - itemsMargin.left);
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// Returns the child order for the specified (absolute) position within its containing area. Returns -1 if the position is not inside the scrollview.
		/// </summary>		
		public override int positionToChildOrder(Vector2 position) {
			Rect absRect = getAbsoluteRect();
			int order = -1;
			if(absRect.Contains(position)) {
				order = itemCount;
				switch(layout) {
					case iGUILayout.Free:
						return itemCount;
					case iGUILayout.Vertical:
					case iGUILayout.VerticalDense:
					case iGUILayout.VerticalDenseFromBottom:
						for(int i = 0; i < itemCount; i++) {
							if(items[i] != null) {
								Rect rect = items[i].getAbsoluteRect();
								if(position.y < rect.y) {
									return i;
								}
							}
						}
						break;
					case iGUILayout.Horizontal:
					case iGUILayout.HorizontalDense:
					case iGUILayout.HorizontalDenseFromRight:
						for(int i = 0; i < itemCount; i++) {
							if(items[i] != null) {
								if(items[i].getAbsoluteRect().x > position.x) {
									return i;
								}
							}
						}
						break;
				}
			}
			return order;
		}
		
		
		/// <summary>
		/// This method scrolls vertically to the bottom of the scrollview in one second.
		/// </summary>
		public void scrollToBottom() {
			scrollToBottom(1.0f);
		}
		
		/// <summary>
		/// To scroll vertically to the bottom of the scrollview during the defined time.
		/// </summary>
		public void scrollToBottom(float time) {
			scrollToVertical(scrollArea.height - rect.height + iGUIRoot.skin.horizontalScrollbar.fixedHeight, time);
		}
		
		/// <summary>
		/// This method scrolls horizontally all the way to the right of the scrollview in one second.
		/// </summary>
		public void scrollToRight() {
			scrollToRight(1.0f);
		}
		
		/// <summary>
		/// To scroll horizontally all the way to the right of the scrollview during the defined time.
		/// </summary>
		public void scrollToRight(float time) {
			scrollToHorizontal(scrollArea.width - rect.width + iGUIRoot.skin.verticalScrollbar.fixedWidth, time);
		}
		
		/// <summary>
		/// This method scrolls vertically to the top of the scrollview in one second.
		/// </summary>
		public void scrollToTop() {
			scrollToTop(1.0f);
		}
		
		/// <summary>
		/// To scroll vertically to the top of the scrollview during the defined time.
		/// </summary>
		public void scrollToTop(float time) {
			scrollToVertical(0, time);
		}
		
		/// <summary>
		/// This method scrolls horizontally all the way to the left of the scrollview in one second.
		/// </summary>
		public void scrollToLeft() {
			scrollToLeft(1.0f);
		}
		
		/// <summary>
		/// To scroll horizontally all the way to the left of the scrollview during the defined time.
		/// </summary>
		public void scrollToLeft(float time) {
			scrollToHorizontal(0, time);
		}
		
		/// <summary>
		/// This method scrolls from its current scroll position to a defined one in one second.
		/// </summary>
		public void scrollTo(Vector2 targetPosition) {
			scrollTo(targetPosition, 1.0f);
		}
		
		/// <summary>
		/// To scroll from its current scroll position to a defined one during the defined time (both vertically and horizontally).
		/// </summary>
		public void scrollTo(Vector2 targetPosition, float time) {
			Hashtable args = new Hashtable();
			args.Add("from", scrollPosition);
			args.Add("to", targetPosition);
			args.Add("time", time);
			args.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
			args.Add("onupdate", "setScrollPosition");
			iTweeniGUI.ValueTo(this.gameObject, args);
		}
		
		/// <summary>
		/// To scroll vertically from its current scroll position to a defined one during the defined time.
		/// </summary>
		public void scrollToVertical(float targetPosition, float time) {
			Hashtable args = new Hashtable();
			args.Add("from", scrollPosition.y);
			args.Add("to", targetPosition);
			args.Add("time", time);
			args.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
			args.Add("onupdate", "setVerticalScrollPosition");
			iTweeniGUI.ValueTo(this.gameObject, args);
		}
		
		/// <summary>
		/// To scroll horizontally from its current scroll position to a defined one during the defined time.
		/// </summary>
		public void scrollToHorizontal(float targetPosition, float time) {
			Hashtable args = new Hashtable();
			args.Add("from", scrollPosition.x);
			args.Add("to", targetPosition);
			args.Add("time", time);
			args.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
			args.Add("onupdate", "setHorizontalScrollPosition");
			iTweeniGUI.ValueTo(this.gameObject, args);
		}
		
		/// <summary>
		/// To set vertical scroll position directly.
		/// </summary>
		public void setVerticalScrollPosition(float newPosition) {
			scrollPosition.y = newPosition;
		}
		
		/// <summary>
		/// To set horizontal scroll position directly.
		/// </summary>
		public void setHorizontalScrollPosition(float newPosition) {
			scrollPosition.x = newPosition;
		}
		
		/// <summary>
		/// To set scroll position directly.
		/// </summary>
		public void setScrollPosition(Vector2 newPosition) {
			scrollPosition = newPosition;
		}

		protected override bool needsRefresh() {
			return ignoreDisabledElements && layout != iGUILayout.Free;
		}
		#endregion
		
		#region Shortcuts
		/// <summary>
		/// To set area width, and refresh right away.
		/// </summary>
		public void setAreaWidth(float areaWidth) {
			this.areaWidth = areaWidth;
			refreshRect();
		}
		
		/// <summary>
		/// To set area height, and refresh right away.
		/// </summary>
		public void setAreaHeight(float areaHeight) {
			this.areaHeight = areaHeight;
			refreshRect();
		}
		
		/// <summary>
		/// To set area width and set whether it is relative or not, and refresh right away.
		/// </summary>
		public void setAreaWidth(bool isRelative, float areaWidth) {
			this.isAreaWidthRelative = isRelative;
			this.areaWidth = areaWidth;
			refreshRect();
		}
		
		/// <summary>
		/// To set area height and set whether it is relative or not, and refresh right away.
		/// </summary>
		public void setAreaHeight(bool isRelative, float areaHeight) {
			this.isAreaHeightRelative = isRelative;
			this.areaHeight = areaHeight;
			refreshRect();
		}
		
		/// <summary>
		/// To set area size, and refresh right away.
		/// </summary>
		public void setAreaSize(float areaWidth, float areaHeight) {
			this.areaWidth = areaWidth;
			this.areaHeight = areaHeight;
			refreshRect();
		}
		
		/// <summary>
		/// To set area size, set whether they are relative or not, and refresh right away.
		/// </summary>
		public void setAreaSize(bool isWidthRelative, bool isHeightRelative, float areaWidth, float areaHeight) {
			this.isAreaWidthRelative = isWidthRelative;
			this.isAreaHeightRelative = isHeightRelative;
			this.areaWidth = areaWidth;
			this.areaHeight = areaHeight;
			refreshRect();
		}
		#endregion
	}
}
