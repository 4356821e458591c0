using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

namespace iGUI
{
	/// <summary>
	/// The top of an iGUI screen: keeps the input state the elements read, draws the element tree
	/// in OnGUI and injects the elements into the screen's code component.
	///
	/// How a host builds a screen (as a scene file would):
	/// 1. A root GameObject: AddComponent&lt;iGUIRoot&gt;() first, then set guiSkin (and
	///    variableName, e.g. "root1"), then AddComponent the code component (an "iGUICode_..."
	///    MonoBehaviour; or set codeComponentRuntime to another one). Set its inspector fields.
	/// 2. One child GameObject per element, parented under the root or under its container's
	///    GameObject: AddComponent&lt;T&gt;(), call onCreate() (what placing it in the editor
	///    does; fetches styles from the skin), then set variableName (the code component's field
	///    or handler prefix), positionAndSize, order and inspector fields. A screen hidden at start
	///    gets enabled = false.
	/// 3. Nothing else: in Start the root finds the code component, injects every element into
	///    the field named by its variableName, lays the tree out and fires Init and Enable, all
	///    before any Update. From then on OnGUI draws the enabled elements and fires their events.
	/// </summary>
	public class iGUIRoot : iGUIContainer
	{
		public static iGUIRoot instance;
		public static GUISkin skin;
		public GUISkin guiSkin;
		public GUISkin emptySkin;
		public MonoBehaviour codeComponentRuntime;
		public System.Type codeTypeRuntime;
		public float dpiScale = 1f;
		public Vector2 dpiCenter = Vector2.zero;
		public bool dynamicFontResizing = false;
		public bool _isBuildTargetTouchDevice = false;
		public List<ScreenOrientation> allowedScreenOrientations = new List<ScreenOrientation>();
		public List<Texture2D> _generatedTextures = new List<Texture2D>();
		public List<iGUIElement> _generatedTextureParents = new List<iGUIElement>();
		public float deltaTime;
		public string tooltip = "";
		public bool showTooltip = false;

		public static float dpi;
		public static float labelHeight = 20f;
		public static float realtimeSinceStartup;
		public static bool hasTouch, isTouchDevice, isTouchPlayer, useLayout;
		public static int isUnityVersionOver4_0_1 = 1;
		public static Touch touch;
		public static Vector2 mousePositionGUI2D, lastMousePositionGUI2D, mainEventMousePosition, mousePositionGUI;
		public static iGUIElement _draggedElement, mouseOverElement;
		public static List<iGUIElement> _itemsToDrawLater = new List<iGUIElement>();
		internal static int guiEventCount;

		private bool started = false;
		private int windowIdPool = 0;
		private float lastFrameTime;
		private GUIContent tipContent;
		private Rect tipRect;

		protected void Awake()
		{
			instance = this;
			RuntimePlatform p = Application.platform;
			isTouchDevice = isTouchPlayer = p == RuntimePlatform.IPhonePlayer || p == RuntimePlatform.Android || p == RuntimePlatform.WP8Player || p == RuntimePlatform.BB10Player;
			dpi = Screen.dpi;
			GestureManager.init();
			GestureManager.isReady = true;
		}

		protected void Start()
		{
			if(!started) setup();
		}

		private void setup()
		{
			started = true;
			instance = this;
			root = this;
			isRectStatic = true;

			if(codeComponentRuntime == null)
			{
				foreach(MonoBehaviour component in GetComponents<MonoBehaviour>())
				{
					if(component.GetType().Name.StartsWith("iGUICode_")) codeComponentRuntime = component;
				}
			}
			if(codeComponentRuntime != null) codeTypeRuntime = codeComponentRuntime.GetType();

			if(guiSkin != null) skin = guiSkin;
			if(emptySkin == null) emptySkin = ScriptableObject.CreateInstance<GUISkin>();
			realtimeSinceStartup = lastFrameTime = Time.realtimeSinceStartup;

			injectVariable(this);
			injectTree(transform);

			onCreate();
			init(this, screenRect());
		}

		private void injectTree(Transform parent)
		{
			for(int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				injectVariable(child.GetComponent<iGUIElement>());
				injectTree(child);
			}
		}

		/// <summary>
		/// Sets the code component's field named by the element's variableName to the element.
		/// </summary>
		internal void injectVariable(iGUIElement element)
		{
			if(codeComponentRuntime == null || element == null || string.IsNullOrEmpty(element.variableName)) return;

			FieldInfo field = codeTypeRuntime.GetField(element.variableName);
			if(field != null && field.FieldType.IsInstanceOfType(element)) field.SetValue(codeComponentRuntime, element);
		}

		private Rect screenRect()
		{
			return new Rect(0, 0, Screen.width / dpiScale, Screen.height / dpiScale);
		}

		/// <summary>
		/// Per-frame input: pointer position in GUI pixels (y down), the first touch (fed to the
		/// gesture recognisers) and the real time step.
		/// </summary>
		protected void Update()
		{
			realtimeSinceStartup = Time.realtimeSinceStartup;
			deltaTime = realtimeSinceStartup - lastFrameTime;
			lastFrameTime = realtimeSinceStartup;

			lastMousePositionGUI2D = mousePositionGUI2D;
			hasTouch = Input.touchCount > 0;
			if(hasTouch)
			{
				touch = Input.GetTouch(0);
				GestureManager.pushTouch(touch);
				mousePositionGUI2D = new Vector2(touch.position.x, Screen.height - touch.position.y);
			}
			else
			{
				mousePositionGUI2D = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			}
			mousePositionGUI = mousePositionGUI2D;
		}

		protected void OnGUI()
		{
			if(!started) setup();

			guiEventCount++;
			instance = this;
			e = Event.current;
			realtimeSinceStartup = Time.realtimeSinceStartup;
			mainEventMousePosition = e.mousePosition;
			mouseOverElement = null;
			showTooltip = false;
			if(skin != null) GUI.skin = skin;

			if(screenRect() != containerRect) init(this, screenRect());

			// The root's own (empty) control: text fields give the keyboard focus to it when they let go (unFocus).
			GUI.SetNextControlName("__root__");
			GUI.Button(new Rect(0, 0, 0, 0), GUIContent.none, GUIStyle.none);

			Matrix4x4 originalMatrix = GUI.matrix;
			if(dpiScale != 1f) GUIUtility.ScaleAroundPivot(new Vector2(dpiScale, dpiScale), dpiCenter);

			draw();

			foreach(iGUIElement late in _itemsToDrawLater) if(late != null) late.lateDraw();
			_itemsToDrawLater.Clear();

			if(showTooltip && !string.IsNullOrEmpty(tooltip))
			{
				GUIContent content = new GUIContent(tooltip);
				Vector2 size = GUI.skin.box.CalcSize(content);
				GUI.Box(new Rect(mousePositionGUI2D.x / dpiScale, mousePositionGUI2D.y / dpiScale - size.y, size.x, size.y), content);
			}

			GUI.matrix = originalMatrix;
		}

		protected void OnDestroy()
		{
			foreach(Texture2D texture in _generatedTextures) if(texture != null) Destroy(texture);
			if(instance == this) instance = null;
		}

		/// <summary>
		/// Applies a skin: every element refetches its styles, then the tree is laid out again.
		/// </summary>
		public void setSkin(GUISkin newSkin)
		{
			guiSkin = newSkin;
			skin = newSkin;
			foreach(iGUIElement element in GetComponentsInChildren<iGUIElement>(true)) element.refreshStyle();
			if(started) refreshRect();
		}

		public int getWindowId()
		{
			return windowIdPool++;
		}

		/// <summary>
		/// Shows content with its bottom edge at y (unscaled root pixels), centred on the pointer.
		/// </summary>
		public void prepareTooltipFixedBottom(GUIContent content, float y)
		{
			tipContent = content;
			Vector2 size = GUI.skin.box.CalcSize(content);
			tipRect = new Rect(mousePositionGUI2D.x / dpiScale - size.x * 0.5f, y - size.y, size.x, size.y);
		}

		/// <summary>
		/// Shows content with its right edge at x (unscaled root pixels), centred on the pointer.
		/// </summary>
		public void prepareTooltipFixedLeft(GUIContent content, float x)
		{
			tipContent = content;
			Vector2 size = GUI.skin.box.CalcSize(content);
			tipRect = new Rect(x - size.x, mousePositionGUI2D.y / dpiScale - size.y * 0.5f, size.x, size.y);
		}

		public void drawTooltip()
		{
			if(tipContent != null) GUI.Box(tipRect, tipContent);
		}

		/// <summary>
		/// Moves current toward target by speed per second of real time.
		/// </summary>
		public static Vector2 Vector2Update(Vector2 current, Vector2 target, float speed)
		{
			float step = instance != null ? instance.deltaTime : Time.deltaTime;
			return Vector2.Lerp(current, target, speed * step);
		}

		/// <summary>
		/// Makes style's background (an image of size) fill rect the way mode says, through the
		/// style's overflow.
		/// </summary>
		public static void applyImageScaleMode(GUIStyle style, Vector2 size, Rect rect, iGUIImageScaleMode mode)
		{
			Vector2 drawn = new Vector2(rect.width, rect.height);
			if(size.x > 0 && size.y > 0)
			{
				switch(mode)
				{
					case iGUIImageScaleMode.OriginalSize: drawn = size; break;
					case iGUIImageScaleMode.ScaleAndFit: drawn = size * Mathf.Min(rect.width / size.x, rect.height / size.y); break;
					case iGUIImageScaleMode.ScaleAndCrop: drawn = size * Mathf.Max(rect.width / size.x, rect.height / size.y); break;
				}
			}
			int x = Mathf.RoundToInt((drawn.x - rect.width) * 0.5f);
			int y = Mathf.RoundToInt((drawn.y - rect.height) * 0.5f);
			style.overflow = new RectOffset(x, x, y, y);
		}

		/// <summary>
		/// Loads one of iGUI's own images (editor placeholders) from Resources.
		/// </summary>
		public static Texture2D getTexture(string name)
		{
			return Resources.Load(name) as Texture2D;
		}

		public static Texture2D getTexturePsd(string name)
		{
			return getTexture(name);
		}

		private static iGUIiOSHelper keyboardHelper
		{
			get
			{
				if(instance == null) return null;
				iGUIiOSHelper helper = instance.GetComponent<iGUIiOSHelper>();
				return helper != null ? helper : instance.gameObject.AddComponent<iGUIiOSHelper>();
			}
		}

		public static string iPhoneKeyboardText
		{
			get { return keyboardHelper != null ? keyboardHelper.text : ""; }
			set { if(keyboardHelper != null) keyboardHelper.text = value; }
		}

		public static bool isiPhoneKeyboardActive
		{
			get { return keyboardHelper != null && keyboardHelper.isActive; }
			set { if(keyboardHelper != null) keyboardHelper.isActive = value; }
		}

		public static bool isiPhoneKeyboardDone
		{
			get { return keyboardHelper != null && keyboardHelper.isDone; }
		}

		public static void openiPhoneKeyboard(string text, bool autocorrection, bool multiline, bool secure)
		{
			if(keyboardHelper != null) keyboardHelper.openKeyboard(text, autocorrection, multiline, secure);
		}

		public static void openiPhoneNumericKeyboard(string text)
		{
			if(keyboardHelper != null) keyboardHelper.openNumberKeyboard(text);
		}

		private static TextEditor focusedEditor
		{
			get { return (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl); }
		}

		public static string getHighlightedText()
		{
			return focusedEditor.SelectedText;
		}

		public static void moveCursorRight()
		{
			focusedEditor.MoveRight();
		}
	}
}
