using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace iGUI
{
	/// <summary>
	/// Base of every iGUI element. positionAndSize holds values in (-2,2) as fractions of the
	/// container rect and anything else as pixels; x and y align the element inside the container
	/// (0 left/top, 0.5 centre, 1 right/bottom). Events go by name to the root's code component:
	/// "variableName_Event(element)".
	/// </summary>
	public class iGUIElement : MonoBehaviour
	{
		public Rect positionAndSize;
		public string variableName;
		public int order;
		public GUIContent label = new GUIContent();
		public Color backgroundColor = Color.white;
		public Color labelColor = Color.white;
		public float opacity = 1f;
		public float rotation = 0f;
		public Vector2 scale = Vector2.one;
		public bool passive = false;

		public Rect rect, containerRect, scaledRect, baseRect;
		public Vector2 m_center, scaledCenter, xyDiff, animPositionDiff, animLastPosition;
		public iGUIRoot root;
		public iGUIElement container;
		public iGUIElement[] m_items = new iGUIElement[0];
		public iGUIElement[] allItems = new iGUIElement[0];
		protected int m_itemCount;
		public List<string> eventNames;
		public Color newColor, originalColor;
		public bool originalGUIEnabled, isMouseOver, isRectStatic;
		public bool isDisableAnimRunning, isEnableAnimRunning;

		public static Event e;

		private bool created, initialized, drawing, mouseOverAllowed = true;
		private int drawEvent = -1;
		private Color originalBackgroundColor, originalContentColor;
		private Matrix4x4 originalMatrix;

		public iGUIElement[] items { get { return m_items; } }
		public int itemCount { get { return m_itemCount; } }

		/// <summary>
		/// True when the touch being handled was recognised as a single tap.
		/// </summary>
		public bool isTapped { get { return GestureManager.gestureId == GestureManager.SingleTap; } }

		/// <summary>
		/// Run once when the element is made (by addElement, or by the host right after
		/// AddComponent). Subclasses fetch their styles from iGUIRoot.skin here.
		/// </summary>
		public virtual void onCreate()
		{
			created = true;
			positionAndSize = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
			if(label == null) label = new GUIContent();
		}

		public virtual void refreshStyle()
		{
		}

		protected virtual void beforeInit()
		{
		}

		protected virtual void afterInit()
		{
		}

		protected internal virtual void initItems()
		{
		}

		protected virtual bool needsRefresh()
		{
			return false;
		}

		public virtual int positionToChildOrder(Vector2 position)
		{
			return -1;
		}

		internal virtual void lateDraw()
		{
		}

		public virtual List<string> getEventNames()
		{
			eventNames = new List<string>();
			eventNames.Add("Init");
			eventNames.Add("Enable");
			return eventNames;
		}

		/// <summary>
		/// Lays the element out in containerRect. The first call runs refreshStyle and beforeInit, and
		/// while playing fires Init and then Enable (the element was enabled before it could be reported).
		/// </summary>
		public void init(iGUIElement container, Rect containerRect)
		{
			// Made before it is placed under a root (a slide panel's starter panels): laid out later with the tree.
			if(container.root == null) return;
			// The root lays itself out in the screen and has no container.
			this.container = container == this ? null : container;
			this.containerRect = containerRect;
			root = container.root;

			if(!initialized)
			{
				if(!created)
				{
					// The host did not run onCreate; do it now, keeping the placement it set.
					Rect ps = positionAndSize;
					onCreate();
					positionAndSize = ps;
				}
				refreshStyle();
				beforeInit();
			}

			refreshRect();

			if(!initialized)
			{
				initialized = true;
				if(Application.isPlaying)
				{
					executeEvent("Init");
					if(enabled) executeEvent("Enable");
				}
			}
		}

		public virtual void refreshRect()
		{
			if(root == null) return;

			placeRect();
			afterInit();
		}

		// The rect in the container, its centre, and both scaled by the root's dpi.
		protected void placeRect()
		{
			rect = generateRect(containerRect, positionAndSize);
			m_center = getRectCenter(rect);
			scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
			scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);
		}

		/// <summary>
		/// Fills items with the child elements sorted by order, then by sibling index. allItems
		/// keeps the disabled ones too.
		/// </summary>
		public void fetchItems(bool ignoreDisabled)
		{
			List<iGUIElement> found = new List<iGUIElement>();
			for(int i = 0; i < transform.childCount; i++)
			{
				iGUIElement item = transform.GetChild(i).GetComponent<iGUIElement>();
				if(item != null) found.Add(item);
			}

			allItems = found.OrderBy(item => item.order).ToArray();
			m_items = ignoreDisabled ? allItems.Where(item => item.enabled).ToArray() : (iGUIElement[])allItems.Clone();
			m_itemCount = m_items.Length;
		}

		public void drawItems()
		{
			foreach(iGUIElement item in m_items)
			{
				if(item != null && item.enabled) item.draw();
			}
		}

		public void injectVariables()
		{
			if(root == null) return;
			foreach(iGUIElement item in allItems) root.injectVariable(item);
		}

		/// <summary>
		/// Calls "variableName_eventName(this)" on the root's code component, if it has one that
		/// takes this element.
		/// </summary>
		public void executeEvent(string eventName)
		{
			if(!Application.isPlaying || root == null || root.codeComponentRuntime == null || string.IsNullOrEmpty(variableName)) return;

			MethodInfo handler = root.codeTypeRuntime.GetMethod(variableName + "_" + eventName);
			if(handler == null) return;

			ParameterInfo[] parameters = handler.GetParameters();
			if(parameters.Length != 1 || !parameters[0].ParameterType.IsInstanceOfType(this)) return;

			try
			{
				handler.Invoke(root.codeComponentRuntime, new object[] { this });
			}
			catch(TargetInvocationException ex)
			{
				// Logged as Unity logs a failing message; the layout or draw that fired it goes on.
				Debug.LogException(ex.InnerException);
			}
		}

		public void initActions(iGUIAction[] actions)
		{
			if(actions == null) return;
			foreach(iGUIAction action in actions) if(action != null) action.init(this);
		}

		public void executeActions(iGUIAction[] actions)
		{
			if(actions == null) return;
			foreach(iGUIAction action in actions) if(action != null) action.act(this);
		}

		protected void OnEnable()
		{
			if(!initialized) return;
			if(container != null && container.needsRefresh()) container.refreshRect();
			executeEvent("Enable");
		}

		protected void OnDisable()
		{
			if(initialized && container != null && container.needsRefresh()) container.refreshRect();
		}

		public void setEnabled(bool enabled)
		{
			if(!enabled) isEnableAnimRunning = false;
			this.enabled = enabled;
		}

		public void setVariableName(string name)
		{
			variableName = name;
			if(root != null) root.injectVariable(this);
		}

		public void setPositionAndSize(Rect positionAndSize)
		{
			this.positionAndSize = positionAndSize;
			refreshRect();
		}

		public void setHeight(float height)
		{
			positionAndSize.height = height;
			refreshRect();
		}

		public void setWidth(float width)
		{
			positionAndSize.width = width;
			refreshRect();
		}

		/// <summary>
		/// Moves the element (and what moves with it) so its rect starts at position, in pixels.
		/// </summary>
		public void setPosition(Vector2 position)
		{
			updatePositionDiff(position - new Vector2(rect.x, rect.y));
		}

		public void setOpacity(float opacity)
		{
			this.opacity = opacity;
		}

		public void setScale(Vector2 scale)
		{
			this.scale = scale;
		}

		public void dontAllowMouseOver()
		{
			mouseOverAllowed = false;
		}

		/// <summary>
		/// Tween step: moves the element by the change since the last step. Subclasses move their
		/// own extra rects with updatePositionDiff(animPositionDiff, true).
		/// </summary>
		public virtual void updatePosition(Vector2 newPosition)
		{
			animPositionDiff = newPosition - animLastPosition;
			animLastPosition = newPosition;
			shiftRect(animPositionDiff);
		}

		public virtual void updatePositionDiff(Vector2 animPositionDiff, bool selfCalling = false)
		{
			shiftRect(animPositionDiff);
		}

		private void shiftRect(Vector2 diff)
		{
			float s = root != null ? root.dpiScale : 1f;
			rect.x += diff.x;
			rect.y += diff.y;
			m_center += diff;
			scaledRect.x += diff.x * s;
			scaledRect.y += diff.y * s;
			scaledCenter += diff * s;
		}

		/// <summary>
		/// Offset of this element's coordinates from the screen: with self, where its own rect is
		/// measured from; without, where its children's rects are measured from.
		/// </summary>
		public virtual Vector2 getXYDiff(bool self)
		{
			if(isRectStatic || container == null) return Vector2.zero;
			return container.getXYDiff(false);
		}

		public Rect getAbsoluteRectNonScaled()
		{
			Rect r = rect;
			// It moves with its container's scrolling, not its own (a scroll view's getXYDiff(true) takes that off).
			Vector2 diff = isRectStatic || container == null ? Vector2.zero : container.getXYDiff(false);
			r.x += diff.x;
			r.y += diff.y;
			return r;
		}

		public Rect getAbsoluteRect()
		{
			if(root == null) return getAbsoluteRectNonScaled();
			return iGUIUtil.scaleRect(getAbsoluteRectNonScaled(), root.dpiCenter, root.dpiScale);
		}

		/// <summary>
		/// Sets up GUI state for this element: opacity, colours, passive, rotation and scale, and
		/// mouse-over. Only the first call of a draw counts; draw() restores it all.
		/// </summary>
		protected virtual void beforeDraw()
		{
			e = Event.current;
			// A second call in the same draw (a container subclass calling base.draw) is skipped.
			if(drawing && drawEvent == iGUIRoot.guiEventCount) return;
			drawing = true;
			drawEvent = iGUIRoot.guiEventCount;

			isMouseOver = mouseOverAllowed && getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D);
			mouseOverAllowed = true;
			if(isMouseOver)
			{
				iGUIRoot.mouseOverElement = this;
				if(root != null && label != null && !string.IsNullOrEmpty(label.tooltip))
				{
					root.tooltip = label.tooltip;
					root.showTooltip = true;
				}
			}

			originalColor = GUI.color;
			originalBackgroundColor = GUI.backgroundColor;
			originalContentColor = GUI.contentColor;
			originalGUIEnabled = GUI.enabled;

			newColor = originalColor;
			newColor.a *= opacity;
			GUI.color = newColor;
			GUI.backgroundColor = backgroundColor;
			GUI.contentColor = labelColor;
			GUI.enabled = originalGUIEnabled && !passive;

			originalMatrix = GUI.matrix;
			if(rotation != 0f) GUIUtility.RotateAroundPivot(rotation, scaledCenter);
			if(scale != Vector2.one) GUIUtility.ScaleAroundPivot(scale, scaledCenter);
		}

		/// <summary>
		/// Ends the element's draw, undoing what beforeDraw set. Subclasses call it last.
		/// </summary>
		internal virtual void draw()
		{
			if(!drawing) return;
			drawing = false;

			GUI.matrix = originalMatrix;
			GUI.color = originalColor;
			GUI.backgroundColor = originalBackgroundColor;
			GUI.contentColor = originalContentColor;
			GUI.enabled = originalGUIEnabled;
		}

		public static Rect generateRect(Rect containerRect, Rect positionAndSize)
		{
			Rect r = new Rect();
			r.width = inputValueToRectValue(containerRect.width, positionAndSize.width);
			r.height = inputValueToRectValue(containerRect.height, positionAndSize.height);
			r.x = containerRect.x + inputValueToRectValue(containerRect.width - r.width, positionAndSize.x);
			r.y = containerRect.y + inputValueToRectValue(containerRect.height - r.height, positionAndSize.y);
			return r;
		}

		public static float inputValueToRectValue(float parentValue, float inputValue)
		{
			return (inputValue > -2f && inputValue < 2f) ? parentValue * inputValue : inputValue;
		}

		public static Vector2 getRectCenter(Rect r)
		{
			return new Vector2(r.x + r.width * 0.5f, r.y + r.height * 0.5f);
		}

		/// <summary>
		/// The skin's style by name, or null when the current skin has none.
		/// </summary>
		public static GUIStyle getStyle(string name)
		{
			GUISkin skin = iGUIRoot.skin;
			if(skin == null && iGUIRoot.instance != null) skin = iGUIRoot.instance.guiSkin;
			return skin != null ? skin.FindStyle(name) : null;
		}

		public static GUIStyle getCopyStyle(string name, string fallbackName)
		{
			GUIStyle found = getStyle(name);
			if(found == null) found = getStyle(fallbackName);
			return found != null ? new GUIStyle(found) : new GUIStyle();
		}

		/// <summary>
		/// Keeps style when it is already set, else gives a copy of the skin's style.
		/// </summary>
		public static GUIStyle getCopyStyle(GUIStyle style, string name, string fallbackName)
		{
			return style != null ? style : getCopyStyle(name, fallbackName);
		}

		public static GUIStyle getCopyStyle(GUIStyle style, string name)
		{
			return getCopyStyle(style, name, name);
		}

		/// <summary>
		/// "Normal" gives "normal", the name of the GUIStyle property.
		/// </summary>
		public static string getCamelCase(string name)
		{
			if(string.IsNullOrEmpty(name)) return name;
			return char.ToLowerInvariant(name[0]) + name.Substring(1);
		}
	}
}
