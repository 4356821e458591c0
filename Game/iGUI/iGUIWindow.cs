/*
 * Implements a Unity immediate-mode GUI window that owns child iGUIElement objects as child
 * GameObjects, lays them out inside its padded area and draws them through GUI.Window. Children
 * are created by the addElement overloads, either generic or by type name, and each overload goes
 * through a private helper that creates, initialises, parents and names the object; the non-silent
 * variants then call refreshRect. refreshRect recomputes this window's rect and DPI-scaled values,
 * then fetches the children and has initItems give each one a sub-rect according to the layout
 * mode. draw calls GUI.Window with windowFunc, applies deferred front/back requests, and draws
 * active drop-down lists gathered from iGUIRoot._itemsToDrawLater. windowId starts at -1 and is
 * assigned from root the first time initItems runs with a root.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

namespace iGUI
{
    /// <summary>
    /// Window container element that positions its children by layout mode and renders them as one
    /// GUI.Window.
    /// </summary>
    public class iGUIWindow : iGUIElement
    {
        public GUIStyle style;
        public bool isDraggable = false;
        /// <summary>
        /// When true, windowFunc consumes every event other than Layout and Repaint that reaches
        /// the window.
        /// </summary>
        public bool isModal = true;
        public iGUILayout layout = iGUILayout.Free;
        /// <summary>
        /// When true, initItems reverses m_items in place before laying them out, so the stacked
        /// layouts place children in reverse order.
        /// </summary>
        public bool reverseOrder = false;
        /// <summary>
        /// Passed to fetchItems on every refresh; when set together with a non-Free layout,
        /// needsRefresh reports true.
        /// </summary>
        public bool ignoreDisabledElements = false;
        /// <summary>
        /// Read in onCreate: when true, padding is derived from the window style's top border
        /// instead of the fixed default.
        /// </summary>
        public bool autoPadding = true;
        /// <summary>
        /// Insets the child area from the window edges; the top value usually leaves room for the
        /// title strip.
        /// </summary>
        public RectOffset padding = new RectOffset();
        /// <summary>
        /// Spacing added around each child by every layout except Free.
        /// </summary>
        public RectOffset itemsMargin = new RectOffset();
        /// <summary>
        /// Fraction of the window height used as the style font size when root.dynamicFontResizing
        /// is on.
        /// </summary>
        public float dynamicFontSize = 0;

        /// <summary>
        /// -1 means not yet assigned; initItems asks root for an id. Not serialised, so a fresh id
        /// is taken after each load.
        /// </summary>
        [System.NonSerialized]
        public int windowId = -1;

        /// <summary>
        /// Deferred requests set by bringToFrontLate and bringToBackLate and consumed in draw right
        /// after GUI.Window.
        /// </summary>
        private bool willBringFront = false;
        private bool willBringBack = false;

        /// <summary>
        /// Drop-down lists this window keeps drawing each frame; filled from
        /// iGUIRoot._itemsToDrawLater in draw.
        /// </summary>
        private List<iGUIDropDownList> ddlList = new List<iGUIDropDownList>();

        public iGUIWindow()
        {

        }

        /// <summary>
        /// Shared creation step: adds a T component to a new GameObject, calls onCreate, parents it
        /// to this window and names it. The name prefix is read after parenting, so it counts the
        /// new child; for example a third child of type iGUI.iGUIButton becomes "3-Button" once
        /// every "iGUI" and "." is stripped from the full type name.
        /// </summary>
        private T _addElement<T>() where T : iGUIElement
        {
            GameObject newElementObject = new GameObject();
            T newElement = newElementObject.AddComponent<T>();

            newElement.onCreate();
            newElement.transform.parent = transform;
            newElement.name = transform.GetChildCount().ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            return newElement;
        }

        /// <summary>
        /// refreshRect is needed so the new child is fetched into the item list and given its
        /// layout rect.
        /// </summary>
        public T addElement<T>() where T : iGUIElement
        {
            T newElement = _addElement<T>();
            refreshRect();

            return newElement;
        }

        public T addElement<T>(string name) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            // The custom name replaces the type-based name; the prefix is still the child count
            // after parenting.
            newElement.name = transform.GetChildCount().ToString() + "-" + name;

            refreshRect();

            return newElement;
        }

        public T addElement<T>(int order, string name) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            // The prefix comes from the caller's order value instead of the child count.
            newElement.name = order.ToString() + "-" + name;

            refreshRect();

            return newElement;
        }

        public T addElement<T>(int order) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            newElement.name = order.ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            refreshRect();

            return newElement;
        }

        public T addElement<T>(Rect positionAndSize) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            // positionAndSize is set before refreshRect so the layout pass uses it.
            newElement.positionAndSize = positionAndSize;
            refreshRect();

            return newElement;
        }

        public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            newElement.positionAndSize = positionAndSize;
            newElement.name = transform.GetChildCount().ToString() + "-" + name;
            
            refreshRect();

            return newElement;
        }

        public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            newElement.positionAndSize = positionAndSize;
            newElement.name = order.ToString() + "-" + name;

            refreshRect();

            return newElement;
        }

        public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement
        {
            T newElement = _addElement<T>();
            newElement.positionAndSize = positionAndSize;
            newElement.name = order.ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            refreshRect();

            return newElement;
        }

        /// <summary>
        /// Same steps as the generic helper, but the component is added by type name and cast to
        /// iGUIElement.
        /// </summary>
        private iGUIElement _addElement(string elementTypeName)
        {
            GameObject newElementObject = new GameObject();
            iGUIElement newElement = (iGUIElement)newElementObject.AddComponent(elementTypeName);

            newElement.onCreate();
            newElement.transform.parent = transform;
            newElement.name = transform.GetChildCount().ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, string name)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.name = transform.GetChildCount().ToString() + "-" + name;

            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, int order, string name)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.name = order.ToString() + "-" + name;

            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, int order)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.name = order.ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, Rect positionAndSize)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.positionAndSize = positionAndSize;
            
            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, string name, Rect positionAndSize)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.positionAndSize = positionAndSize;
            newElement.name = transform.GetChildCount().ToString() + "-" + name;
            
            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, int order, string name, Rect positionAndSize)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.positionAndSize = positionAndSize;
            newElement.name = order.ToString() + "-" + name;
            
            refreshRect();

            return newElement;
        }

        public iGUIElement addElement(string elementTypeName, int order, Rect positionAndSize)
        {
            iGUIElement newElement = _addElement(elementTypeName);
            newElement.positionAndSize = positionAndSize;
            newElement.name = order.ToString() + "-" + newElement.GetType().ToString().Replace("iGUI", "").Replace(".", "");

            refreshRect();
            
            return newElement;
        }

        /// <summary>
        /// Adds without calling refreshRect; the child is not fetched or laid out until refreshRect
        /// runs, which lets callers batch several additions.
        /// </summary>
        public T addElementSilent<T>() where T : iGUIElement
        {
            T newElement = _addElement<T>();

            return newElement;
        }

        public iGUIElement addElementSilent(string elementTypeName)
        {
            iGUIElement newElement = _addElement(elementTypeName);

            return newElement;
        }

        /// <summary>
        /// Clones a template from SmartObjectLoader and parents the clone here, without onCreate or
        /// refreshRect. When the clone has an iGUISmartObject, a component named by codeTypeName is
        /// added and its type recorded. Returns null when no template is found or any step throws;
        /// the exception is logged.
        /// </summary>
        public iGUIElement addSmartObjectSilent(string smartObjectName)
        {
            GameObject template = SmartObjectLoader.getSmartObject(smartObjectName);

            if(template != null)
            {
                try
                {
                    GameObject newElementObject = (GameObject)Instantiate(template);
                    newElementObject.transform.parent = this.transform;

                    iGUIElement newElement = newElementObject.GetComponent<iGUIElement>();
                    iGUISmartObject newSO = newElementObject.GetComponent<iGUISmartObject>();
                    if(newSO)
                    {
                        newSO.variableName = "_noname_";
                        newSO.codeComponent = newElementObject.AddComponent(newSO.codeTypeName);
                        newSO.codeType = newSO.codeComponent.GetType();
                    }

                    return newElement;
                }
                catch
                {
                    Debug.LogError("Smart object with name " + smartObjectName + " cannot created.");
                }
            }

            return null;
        }

        public bool removeElementSilent(iGUIElement element)
        {
            bool isFound = false;
            // Only an element present in allItems is destroyed, so foreign elements are left alone
            // and the method returns false for them.
            foreach (iGUIElement e in allItems) if (e == element) isFound = true;

            if (isFound)
            {
                // DestroyImmediate removes the object at once, so a later refresh in the same
                // frame no longer sees it.
                DestroyImmediate(element.gameObject);

                return true;
            }

            return false;
        }

        public bool removeElement(iGUIElement element)
        {
            bool isFound = false;
            foreach (iGUIElement e in allItems) if (e == element) isFound = true;

            if (isFound)
            {
                DestroyImmediate(element.gameObject);
                refreshRect();

                return true;
            }

            return false;
        }

	    public void removeAll()
	    {
	        // Null entries in items are skipped; the single refreshRect afterwards rebuilds the
	        // item list.
	        foreach (iGUIElement e in items) if(e != null) DestroyImmediate(e.gameObject);
	        refreshRect();
	    }

        /// <summary>
        /// Rebuilds geometry, then the children. rect comes from the container rect and
        /// positionAndSize, and its centre and the rect are scaled by root.dpiScale around
        /// root.dpiCenter.
        /// </summary>
        public override void refreshRect()
        {
            rect = generateRect(containerRect, positionAndSize);
            m_center = getRectCenter(rect);
            scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
            scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);

            // For a non-static window, the scaled centre is recomputed around the centre of the
            // root rect shifted by this window's scaled cumulative offset, divided back by
            // dpiScale.
            if (!isRectStatic)
            {
                Rect r = root.containerRect;
                Vector2 t = iGUIUtil.scalePoint(getXYDiff(false), root.dpiCenter, root.dpiScale);
                r.x = -t.x * (1 / root.dpiScale);
                r.y = -t.y * (1 / root.dpiScale);

                scaledCenter = iGUIUtil.scalePoint(m_center, getRectCenter(r), root.dpiScale);
            }

            fetchItems(ignoreDisabledElements);
            initItems();

            afterInit();

            // Must come after rect is computed, because the dynamic font size is taken from
            // rect.height.
            setDynamicFontSize(dynamicFontSize);
        }

        public override void onCreate()
        {
            base.onCreate();

            // Default padding, replaced below when autoPadding is on.
            padding = new RectOffset(10, 10, 50, 10);
            // The style must be set before autoPadding reads its border.
            style = iGUIElement.getCopyStyle(style, "window");

            if (autoPadding)
            {
                // For example, a top border of 20 gives tpd 4 and padding (left 4, right 4, top
                // 20, bottom 4), so children start below the title strip.
                int tpd = Mathf.RoundToInt(style.border.top / 5f);
                padding = new RectOffset(tpd, tpd, style.border.top, tpd);
            }
        }

        /// <summary>
        /// Does no work for windows.
        /// </summary>
        protected override void beforeInit()
        {
        }

        /// <summary>
        /// With self true, returns only the container's offset, or zero for a static window. With
        /// self false, adds this window's own rect origin, so children inside get the full offset.
        /// </summary>
        public override Vector2 getXYDiff(bool self)
        {
            if (self)
            {
                if(isRectStatic)
                {
                    return Vector2.zero;
                }
                else return container.getXYDiff(false);
            }
            else
            {
                if(isRectStatic)
                {
                    return new Vector2(rect.x, rect.y);
                }
                else return container.getXYDiff(false) + new Vector2(rect.x, rect.y);
            }
        }

        protected override void beforeDraw()
        {
            base.beforeDraw();

            // While the pointer is outside the window, every child is told to drop mouse-over, so
            // none reports hover.
            if(!isMouseOver)
            {
                foreach(iGUIElement element in m_items)
                {
                    element.dontAllowMouseOver();
                }
            }
        }

        internal override void draw()
        {
            beforeDraw();

            iGUIRoot.useLayout = true;
            // GUI.Window returns the rect after any drag, and it is stored back so the window
            // keeps its new position.
            rect = GUI.Window(windowId, rect, windowFunc, label, style);

            e = Event.current;
            if (willBringFront) { bringToFront(); willBringFront = false; }
            if (willBringBack) { bringToBack(); willBringBack = false; }
            // A passive window is sent to the back on every draw.
            if (passive) { bringToBack(); }

            // Entries are cast to iGUIDropDownList, so only drop-down lists may be queued. Null
            // entries are removed from ddlList; the others are added once.
            foreach (iGUIElement ddl in iGUIRoot._itemsToDrawLater)
            {
                if (ddl == null)
                {
                    ddlList.Remove((iGUIDropDownList)ddl);
                }
                else if (!ddlList.Contains((iGUIDropDownList)ddl))
                {
                    ddlList.Add((iGUIDropDownList)ddl);
                }
            }

            // Cleared so the next frame's queue starts empty.
            iGUIRoot._itemsToDrawLater.Clear();
            
            // A destroyed list is removed and the loop breaks, because changing the list during
            // foreach would throw; lists after that point are skipped this frame.
            foreach (iGUIDropDownList ddl in ddlList)
            {
                if(ddl == null)
                {
                    ddlList.Remove(ddl);
                    break;
                }
                
                if(ddl.isListActive) ddl.lateDraw();
            }
            
            base.draw(); // should be latest statement.
        }

        /// <summary>
        /// Coroutine that waits one frame per check until iGUIRoot.realtimeSinceStartup passes the
        /// start time plus delay, then enables the component.
        /// </summary>
        private IEnumerator enableWithDelay(float delay)
        {
            float timer = iGUIRoot.realtimeSinceStartup + delay;
            while (iGUIRoot.realtimeSinceStartup < timer)
            {
                yield return null;
            }

            enabled = true;
        }

        protected internal override void initItems()
        {
            if (windowId < 0 && root != null) windowId = root.getWindowId();
            // Content area in window-local coordinates; for example, a 300x200 rect with padding
            // (4,4,20,4) gives r = (4,20,292,176).
            Rect r = rect;
            r.x = padding.left;
            r.y = padding.top;
            r.width -= (padding.left + padding.right);
            r.height -= (padding.top + padding.bottom);

            // Variables are injected only in play mode.
            if (Application.isPlaying)  injectVariables();
            if (reverseOrder) System.Array.Reverse(m_items);

            switch(layout)
            {
                // Every child gets the same full content area and places itself within it.
                case iGUILayout.Free:
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                        }
                    }
                    
                    break;

                case iGUILayout.Vertical:
                    r.x += itemsMargin.left;
                    r.width -= (itemsMargin.left + itemsMargin.right);

                    // Splits the height evenly after margins; for example, 176 high with top and
                    // bottom margins of 2 and 3 items gives (176 - 12) / 3 ≈ 54.7 each. With one
                    // item the margins are not taken from the height. Null slots still count in
                    // itemCount.
                    if(itemCount > 1) r.height = ((r.height - (itemsMargin.top + itemsMargin.bottom) * itemCount) / itemCount);
                    
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            // r.y moves by the top margin, then past the child, its bottom margin
                            // and the slot height.
                            r.y += itemsMargin.top;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            r.y += itemsMargin.bottom;
                            r.y += r.height;
                       }
                    }
                    
                    break;

                case iGUILayout.Horizontal:
                    r.y += itemsMargin.top;
                    r.height -= (itemsMargin.top + itemsMargin.bottom);
                    
                    // Same even split as Vertical, applied to width.
                    if(itemCount > 1) r.width = ((r.width - (itemsMargin.left + itemsMargin.right) * itemCount) / itemCount);

                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            r.x += itemsMargin.left;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            r.x += itemsMargin.right;
                            r.x += r.width;
                        }
                    }
                    
                    break;

                // Children keep their own heights: after init, the next y is read from the child's
                // real rect plus its height and the bottom margin.
                case iGUILayout.VerticalDense:
                    r.x += itemsMargin.left;
                    r.width -= (itemsMargin.left + itemsMargin.right);

                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            r.y += itemsMargin.top;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            // Taking y from the child lets a child that moved itself push later
                            // children down.
                            r.y = items[i].rect.y;
                            r.y += itemsMargin.bottom;
                            r.y += items[i].rect.height;
                        }
                    }
                    
                    break;
                    
                // Horizontal version of the dense stacking, using each child's real x and width.
                case iGUILayout.HorizontalDense:
                    r.y += itemsMargin.top;
                    r.height -= (itemsMargin.top + itemsMargin.bottom);

                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            r.x += itemsMargin.left;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            r.x = items[i].rect.x;
                            r.x += itemsMargin.right;
                            r.x += items[i].rect.width;
                        }
                    }
                    
                    break;

                // Each child's area keeps its top at r.y but loses the bottom margin from its
                // height. After init, the height shrinks to end itemsMargin.top above that child's
                // top, so the next child's area lies above it.
                case iGUILayout.VerticalDenseFromBottom:
                    r.x += itemsMargin.left;
                    r.width -= (itemsMargin.left + itemsMargin.right);

                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            r.height -= itemsMargin.bottom;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            r.height = items[i].rect.y - r.y - itemsMargin.top;
                        }
                    }
                    
                    break;

                // Horizontal version: each next area ends itemsMargin.left before the previous
                // child's left edge.
                case iGUILayout.HorizontalDenseFromRight:
                    r.y += itemsMargin.top;
                    r.height -= (itemsMargin.top + itemsMargin.bottom);

                    for (int i = 0; i < itemCount; i++)
                    {
                        if (items[i] != null)
                        {
                            r.width -= itemsMargin.right;
                            items[i].baseRect = rect;
                            items[i].isRectStatic = false;
                            items[i].init(this, r);
                            r.width = items[i].rect.x - r.x - itemsMargin.left;
                        }
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Runs inside GUI.Window, so drawing here uses window-local coordinates. Sets
        /// iGUIRoot.instance so code running in drawItems sees this window's root.
        /// </summary>
        private void windowFunc(int windowID)
        {
            e = Event.current;
            iGUIRoot.instance = root;

            // Saves the GUI colours and enabled state, applies this window's colours, multiplies
            // alpha by opacity and disables input for passive windows; all are restored after
            // drawItems.
            if (iGUIRoot.isUnityVersionOver4_0_1 > 0)
            {
                originalColor = GUI.color;
                GUI.backgroundColor = backgroundColor;
                GUI.contentColor = labelColor;

                newColor = originalColor;
                newColor.a *= opacity;
                GUI.color = newColor;

                originalGUIEnabled = GUI.enabled;
                GUI.enabled = originalGUIEnabled && !passive;
            }

            drawItems();

            if (iGUIRoot.isUnityVersionOver4_0_1 > 0)
            {
                GUI.backgroundColor = Color.white;
                GUI.contentColor = Color.white;
                GUI.color = originalColor;
                GUI.enabled = originalGUIEnabled;
            }

            // The drag handle is the full-width strip as tall as the style's top border, so the
            // window can be dragged only by that strip and only in play mode.
            if (isDraggable && Application.isPlaying) GUI.DragWindow(new Rect(0, 0, 10000, style.border.top));
            if (e.type == EventType.Repaint) root.tooltip = GUI.tooltip;
            // In live mode, "use" event in window region. If isModal is false, This should not do anything.
            if (isModal && e.type != EventType.Layout && e.type != EventType.Repaint) e.Use();

            // Hides the tooltip when the pointer is over the window itself and the current tooltip
            // is not the window's own.
            if (iGUIRoot.mouseOverElement == this && root.tooltip != label.tooltip) root.showTooltip = false;
        }

        /// <summary>
        /// Maps a screen point to an insertion index: -1 outside the window, itemCount for Free
        /// layout or when no child lies beyond the point. Otherwise it returns the first non-null
        /// child whose absolute top (or left) is past the point; for example, tops 50, 100, 150 and
        /// y = 120 give 2.
        /// </summary>
        public override int positionToChildOrder(Vector2 position)
        {
            Rect r = getAbsoluteRect();
            
            int order_= -1;
            if (r.Contains(position))
            {
                order_ = itemCount;

                switch(layout)
                {
                    case iGUILayout.Free:
                        return itemCount;

                    case iGUILayout.Vertical: case iGUILayout.VerticalDense: case iGUILayout.VerticalDenseFromBottom:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect r_ = items[i].getAbsoluteRect();

                                if (r_.y > position.y) return (i);
                            }
                        }
                        break;

                    case iGUILayout.Horizontal: case iGUILayout.HorizontalDense: case iGUILayout.HorizontalDenseFromRight:
                        for (int i = 0; i < itemCount; i++)
                        {
                            if (items[i] != null)
                            {
                                Rect r_ = items[i].getAbsoluteRect();

                                if (r_.x > position.x) return (i);
                            }
                        }
                        break;
                }
            }

            return order_;
        }

        public void setDynamicFontSize(float fontSize)
        {
            dynamicFontSize = fontSize;

            if(root.dynamicFontResizing)
            {
                // For example, a height of 40 with fontSize 0.5 gives a font size of 20.
                style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
            }
            else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
            {
                // Optimize for mobile devices using old a Unity version without UnityGUI Over 4.0 (PRO 4.3 not need that).
                style.fontSize = 0;
            }
        }

        public void bringToFront()
        {
            GUI.BringWindowToFront(windowId);
        }

        public void bringToBack()
        {
            GUI.BringWindowToBack(windowId);
        }

        /// <summary>
        /// Better than MouseDown event, use it.
        /// </summary>
        public void bringToFrontLate()
        {
            // The flag is consumed in the next draw, after GUI.Window has run.
            willBringFront = true;
        }

        /// <summary>
        /// Better than MouseDown event, use it.
        /// </summary>
        public void bringToBackLate()
        {
            // The flag is consumed in the next draw, after GUI.Window has run.
            willBringBack = true;
        }

        protected override bool needsRefresh()
        {
            // True only when disabled children are skipped and the layout positions children
            // relative to one another; in Free layout each child's area does not depend on its
            // siblings.
            return ignoreDisabledElements && layout != iGUILayout.Free;
        }

        public void setCustomStyle(string name)
	    {
	        // A found style is copied into a new GUIStyle, so later edits do not change the skin's
	        // shared style. If it is missing, the current style is kept and a warning is logged
	        // only in play mode.
	        GUIStyle gs = iGUIElement.getStyle(name);
	        if(gs != null)
	        {
	            style = new GUIStyle(gs);
	        }
	        else if(Application.isPlaying)
	        {
	            Debug.LogWarning("Style with name " + name + " cannot be found in current skin.");
	        }
	    }
    }
}
