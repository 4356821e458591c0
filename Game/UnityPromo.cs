/*
 * Shows a cross-promotion overlay: it downloads a JSON config over HTTP, draws a scrollable list
 * of app rows under a category menu in immediate-mode GUI windows, and scrolls that list by mouse
 * or touch drag with springy edges. Start builds the request URL from the bundle id, platform and
 * Android store and runs loadPromoJSON, which fills theRows and theMenu; OnGUI reads them each
 * frame to choose between a loading label and the row list. Row images come from getImageForPath,
 * which returns promoLoadIcon until loadImage has put the texture in imageCache. Awake calls
 * doTransitionPrep to set the starting _alpha and window offsets, Update (which Unity runs before
 * OnGUI) moves them in, and closePromo reverses the direction so the object is destroyed once it
 * is back out.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;


[System.Serializable]
[ExecuteInEditMode]
public class UnityPromo : UnityEngine.MonoBehaviour{
	public string ApplicationBundleId = "com.company.appname";
	public Texture2D promoLoadIcon;
	public bool test_android = false;
	public string default_android_market = "amazon";
	private string android_store = string.Empty;
	/// <summary>
	/// Strength of the push back when the list is scrolled past an edge; Update multiplies it by (1
	/// - resistance) and Time.deltaTime.
	/// </summary>
	private float marginSpringiness = 400;
	private float touchSpeed = 1;
	private float coastSpeed = 0.5f;
	/// <summary>
	/// Distance in pixels that scrollVector may overshoot either limit; resistance falls from 1 to
	/// 0 across this distance, and the clamp in Update allows at most this much overshoot.
	/// </summary>
	private float scrollMargin = 100;
	/// <summary>
	/// Vertical offset of the rows group: 0 shows the top, and more negative values show rows
	/// further down.
	/// </summary>
	private float scrollVector;
	/// <summary>
	/// Content height, computed once per load in createMainPromoWindow while it is 0; the loading
	/// branch sets it back to 0 so new content gets a fresh value.
	/// </summary>
	private float scrollMin;
	/// <summary>
	/// Not assigned in the code shown, so the upper scroll limit stays at 0.
	/// </summary>
	private float scrollMax;
	private float resistance;
	private float marginPressure;
	private float deltaY;
	private float startTime;
	private bool isScrolling = false;
	private float windowPad=0;
	private Rect createdWindow;
	private Rect windowRect;
	private UnityScript.Lang.Array theRows;
	private int numberOfHalfRows;
	private Hashtable theMenu;
	private int leftPadding=5;
	private int topPadding;
	private int rowHeight = 60;
	private float menuHeight = 50;
	private int iconPadding = 4;
	private bool shouldCancelTouches = false;
	private int titleBarHeight = 30;
	private string CurrentCategory = string.Empty;
	private string labelGUITag = "Label";
	private float loadStartTime;
	private string android_store_ppkey = "ppp_android_store";
	private float _alpha = 1.0f;
	/// <summary>
	/// One of the transitionType* constants below; doTransitionPrep, handleTransitions and
	/// closePromo all branch on this same value.
	/// </summary>
	private int transitionType = transitionTypeFadeInInstantOut;
	/// <summary>
	/// Offset of the windows from their resting place; 0,0 means fully shown.
	/// </summary>
	private int transitionXeffect;
	private int transitionYeffect;
	/// <summary>
	/// Off-screen start offsets saved by doTransitionPrep; sliding out moves back to these, and
	/// reaching them destroys the object.
	/// </summary>
	private int transitionXeffectOrig;
	private int transitionYeffectOrig;
	private static int transitionTypeFade = 1;
	private static int transitionTypeFromTop = 2;
	private static int transitionTypeFromLeft = 3;
	private static int transitionTypeFromRight = 4;
	private static int transitionTypeFromBottom = 5;
	private static int transitionTypeFadeInInstantOut = 6;
	private bool transitionDirectionIsIn = true;
	/// <summary>
	/// Time.time at Awake, truncated to whole seconds; the close button appears once Time.time has
	/// passed this by more than dismissButtonDelay.
	/// </summary>
	private int timeWhenStarted;
	private int dismissButtonDelay = 5;
	private int closeButtonWH = 30;
	private int expandButtonWH = 50;
	private int thePromoHeight = 10;
	private bool isFullScreen = false;
	private bool isExpanding = false;
	private bool showCloseButton = false;
	[System.NonSerialized]
	private static int thePromoType;
	/// <summary>
	/// Counts failed config loads; a value above 0 means the single retry has already been used.
	/// </summary>
	private int promoFails = 0;
	/// <summary>
	/// Downloaded textures keyed by image URL; created lazily by getImageForPath.
	/// </summary>
	private Hashtable imageCache;
	/// <summary>
	/// URLs whose download has been started, so that the per-frame calls from OnGUI start each
	/// download only once.
	/// </summary>
	private Hashtable attemptedToLoad;
	public GUISkin gSkin;
	private Rect rowsRect;
	/// <summary>
	/// Set while handleClick runs, so a nested call returns at once.
	/// </summary>
	private bool handlingClick = false;
	public virtual void promoLog ( System.Object message  ){Debug.Log(message);}
	
	/// <summary>
	/// Sizes are taken from the screen height. For example, a height of 1120 gives rowHeight 160,
	/// closeButtonWH 64, expandButtonWH 120 and a half-screen thePromoHeight of 560.
	/// </summary>
	public virtual void Awake (){
		timeWhenStarted = (int)Time.time;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		deltaY = 0;
		thePromoHeight = (!isFullScreen ? Screen.height / 2 : Screen.height);
		rowHeight = (Screen.height / 7);
		closeButtonWH = (int)(rowHeight * 0.4f);
		expandButtonWH = (int)(rowHeight * 0.75f);
		// Must come after thePromoHeight is set, because the from-top transition starts one promo
		// height above the screen.
		doTransitionPrep();
	}
	
	public virtual void updatePromoHeight (){
	}
	
	public virtual void setApplicationBundleId ( string bid  ){
		ApplicationBundleId = bid;
	}
	
	public virtual void setDefaultAndroidMarket ( string amarket  ){
		default_android_market = amarket;
	}
	
	public virtual void setDoTestAndroid ( bool dotest  ){
		test_android = dotest;
	}
	
	/// <summary>
	/// Type 1 is full screen, 2 half height, 3 a third and 4 a single row; any other value keeps
	/// the current height but still clears isFullScreen. For example, type 3 on a 900-pixel screen
	/// gives 300.
	/// </summary>
	public virtual void changePromoType ( int type  ){
		thePromoType = type;
		isFullScreen = false;
		switch (thePromoType) {
			case 1:
			isFullScreen = true;
			thePromoHeight = Screen.height;
			break;
			case 2:
			thePromoHeight = Screen.height / 2;
			break;
			case 3:
			thePromoHeight = Screen.height / 3;
			break;
			case 4:
			thePromoHeight = rowHeight;
			break;
			default:
			break;
		}
	}
	
	/// <summary>
	/// The fade-in/instant-out type is destroyed here at once; the other types are faded or slid
	/// out by handleTransitions, which destroys the object when the exit finishes.
	/// </summary>
	public virtual void closePromo (){
		transitionDirectionIsIn = false;
		if (transitionType == transitionTypeFadeInInstantOut) {
			doDestroy();
		}
	}
	
	public virtual void doDestroy (){
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual string platformString (){
		return "android";
	}
	
	/// <summary>
	/// A missing or placeholder bundle id is sent as an empty value after the error is logged, so
	/// the request is still made. The Android store is the one already held, or else the one saved
	/// in PlayerPrefs, or else default_android_market. In this class platformString returns
	/// "android", so the editor branches apply only when it is overridden.
	/// </summary>
	public virtual string getPromoURLWithAddParameters ( string additionalParameters  ){
		string bundleID = ApplicationBundleId;
		if (((bundleID ==  string.Empty) || (bundleID ==  "com.company.appname"))) {
			bundleID =  string.Empty;
			Debug.LogError( "Application Bundle ID should not be empty!!");
		}
		string platFormStr = platformString();
		// In the editor the Android path is taken only when test_android is set.
		if (((platFormStr ==  "android") || ((platFormStr ==  "editor") && test_android))) {
			platFormStr =  "android";
			if (((android_store == string.Empty) && PlayerPrefs.HasKey(android_store_ppkey))) {
				android_store = PlayerPrefs.GetString(android_store_ppkey);
			} else if (android_store == string.Empty) {
				android_store = ((default_android_market != string.Empty) ? default_android_market : string.Empty);
			}
		} else if (platFormStr ==  "editor") {
			// Without test_android, an editor run reports itself as iphone and sends no stored
			// Android market unless android_store was already set.
			platFormStr =  "iphone";
		}
		// RuntimeServices.op_Addition joins values like string +. The result ends like
		// "KBundleID=id&platform=android&store=amazon&kDesiredCategory=Games"; with empty
		// additionalParameters it ends in a bare "&".
		var promoURLWithAdParams = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://promo.example/unity/apps2.php?is_unity=true&", "KBundleID="), bundleID);
		promoURLWithAdParams = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(promoURLWithAdParams, "&"), "platform="), platFormStr), ((android_store != string.Empty) ? RuntimeServices.op_Addition("&store=", android_store) : string.Empty)), "&"), additionalParameters);
		Debug.Log(promoURLWithAdParams);
		return promoURLWithAdParams;
	}
	
	public virtual void Start (){
		// A fresh start gets its own single retry in loadPromoJSON.
		promoFails = 0;
		StartCoroutine_Auto(loadPromoJSON(getPromoURLWithAddParameters(string.Empty)));
	}
	
	public virtual void printArray ( UnityScript.Lang.Array theObject  ){
		promoLog(RuntimeServices.op_Addition("theObject : ", theObject.GetType()));
		printArray(theObject, "theObject");
	}
	
	/// <summary>
	/// Walks nested Hashtable and Array values depth first and logs each leaf with its path, type
	/// and value, such as theObject[0][title] : System.String - Name.
	/// </summary>
	public virtual void printArray ( UnityScript.Lang.Array theObject , string objStr  ){
		var i = 0;
		IEnumerator elementIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(theObject);
		while (elementIterator.MoveNext()) {
			var x = elementIterator.Current;
			if (object.Equals((x).GetType(), typeof(Hashtable))) {
				printHashTable(((Hashtable)(x)), (RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), i), "]")));
				UnityScript.Lang.UnityRuntimeServices.Update(elementIterator, x);
			} else if (object.Equals((x).GetType(), typeof(UnityScript.Lang.Array))) {
				printArray(((UnityScript.Lang.Array)(x)), (RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), i), "]")));
				UnityScript.Lang.UnityRuntimeServices.Update(elementIterator, x);
			} else {
				promoLog((RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), i), "] : "), (x).GetType().ToString()), " - "), x)));
				UnityScript.Lang.UnityRuntimeServices.Update(elementIterator, x);
			}
			i++;
		}
	}
	
	public virtual void printHashTable ( Hashtable theObject  ){
		printHashTable(theObject, "theObject");
	}
	
	/// <summary>
	/// Each nested key is logged as a header line before its contents, which are printed with the
	/// key appended to the path.
	/// </summary>
	public virtual void printHashTable ( Hashtable theObject , string objStr  ){
		IEnumerator keyIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(((System.Collections.Hashtable)(theObject)).Keys);
		while (keyIterator.MoveNext()) {
			var key = keyIterator.Current;
			if (object.Equals(theObject[key].GetType(), typeof(Hashtable))) {
				promoLog((RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), key), "] : ")));
				UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
				printHashTable(((Hashtable)(theObject[key])), (RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), key), "]")));
				UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
			} else if (object.Equals(theObject[key].GetType(), typeof(UnityScript.Lang.Array))) {
				promoLog((RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), key), "] : ")));
				UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
				printArray(((UnityScript.Lang.Array)(theObject[key])), (RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), key), "]")));
				UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
			} else {
				promoLog((RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(objStr, "["), key), "] : "), theObject[key].GetType().ToString()), " - "), theObject[key])));
				UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
			}
		}
	}

	/// <summary>
	/// Waits for the download, then parses it. jsonResp stays null when parsing throws, so the
	/// finally block treats a parse error as an invalid config and destroys the promo. A network
	/// error gets one retry with the same URL; a second failure closes the promo.
	/// </summary>
	public virtual IEnumerator loadPromoJSON ( string promoURL  ){
		var www = new WWW(promoURL);
		yield return www;
		if ((www.isDone && string.IsNullOrEmpty(www.error))) {
			Hashtable jsonResp = null;
			try {
				jsonResp = JSONUtils.ParseJSON(www.text);
			} catch (Exception e) {
				promoLog(e);
			} finally {
				if ((null != jsonResp)) {
					// Only a value equal to the string "true" disables the promo.
					if ((jsonResp.ContainsKey("promoDisabled") && object.Equals(jsonResp["promoDisabled"], "true"))) {
						promoLog("Promo Disabled via Server...");
						doDestroy();
					} else {
						if (jsonResp.ContainsKey("apps")) {
							// A missing key leaves the field as it was; after a category click
							// handleClick has already set both fields to null.
							theRows = (UnityScript.Lang.Array)jsonResp["apps"];
						}
						if (jsonResp.ContainsKey("menu")) {
							theMenu = (Hashtable)jsonResp["menu"];
						}
						// Missing counts fall back to 0, so no half rows are subtracted and the
						// close button shows right after start.
						if (jsonResp.ContainsKey("NumberOfHalfSizedRows")) {
							numberOfHalfRows = RuntimeServices.UnboxInt32(jsonResp["NumberOfHalfSizedRows"]);
						} else {
							numberOfHalfRows = 0;
						}
						if (jsonResp.ContainsKey("dismissButtonDelay")) {
							dismissButtonDelay = RuntimeServices.UnboxInt32(jsonResp["dismissButtonDelay"]);
						} else {
							dismissButtonDelay = 0;
						}
						// A store named by the server replaces the current one and is saved to
						// PlayerPrefs, where the next getPromoURLWithAddParameters finds it before
						// the default market.
						object tmpStore = (!jsonResp.ContainsKey("the_store") ? string.Empty : jsonResp["the_store"]);
						if ((!object.Equals(tmpStore, string.Empty) && !object.Equals(android_store, tmpStore))) {
							android_store = (string)tmpStore;
							PlayerPrefs.SetString(android_store_ppkey, android_store);
						}
						promoLog("Cross Promotion Loaded.");
					}
				} else {
					promoLog("Promo Disabled via invalid config...");
					doDestroy();
				}
			}
		} else {
			promoLog(RuntimeServices.op_Addition("Promo Failed: ", www.error));
			// First failure: promoFails goes from 0 to 1 and the same URL is requested again.
			// Second failure: the promo closes. handleClick resets the count, so each category
			// load gets its own retry.
			if ((promoFails > 0)) {
				promoLog("Promo failed permanetly.");
				closePromo();
			} else {
				promoLog("Trying to load promo again.");
				promoFails++;
				StartCoroutine_Auto(loadPromoJSON(promoURL));
			}
		}
	}
	
	public virtual IEnumerator loadImage ( string imagePath  ){
		if ((attemptedToLoad == null)) {
			attemptedToLoad = new Hashtable();
		}
		// A missing key yields null, which reads as false. A URL already tried, including one that
		// failed, is never fetched again, and its row keeps the placeholder.
		if (RuntimeServices.ToBool(attemptedToLoad[imagePath])) {
			yield break;
		}
		attemptedToLoad[imagePath] = true;
		var www = new WWW(imagePath);
		yield return www;
		if ((www.isDone && string.IsNullOrEmpty(www.error))) {
			// imageCache already exists here, because getImageForPath creates it before it starts
			// this coroutine.
			imageCache[imagePath] = www.texture;
		}
	}
	
	/// <summary>
	/// Called for every visible row on every GUI pass. It returns the cached texture, or starts
	/// loading and returns promoLoadIcon until the download lands in imageCache.
	/// </summary>
	public virtual object getImageForPath ( string imagePath  ){
		if ((imageCache == null)) {
			imageCache = new Hashtable();
		}
		object returned;
		if (RuntimeServices.ToBool(imageCache[imagePath])) {
			returned = imageCache[imagePath];
		} else {
			StartCoroutine_Auto(loadImage(imagePath));
			returned = promoLoadIcon;
		}
		return returned;
	}
	
	/// <summary>
	/// With btn set, the background is a Box-styled button that takes clicks meant for what lies
	/// under the loading screen; a click is only logged.
	/// </summary>
	public virtual void Render_Colored_Rectangle ( int x , int y , int w , int h , bool btn  ){
		if (btn) {
			if (GUI.Button(new Rect(x, y, w, h), string.Empty, "Box")) {
				promoLog("Killing Touches");
			}
		} else {
			GUI.Box(new Rect(x, y, w, h), string.Empty);
		}
	}
	
	public virtual string readableMarket ( string store  ){
		return ((store == "google") ? "Google Play" : ((store == "amazon") ? "Amazon" : store));
	}
	
	/// <summary>
	/// GUI.color carries the fade alpha into every window. The font grows with the screen height:
	/// 1136 pixels, for example, passes the 640 and 1024 steps and loads index 2. Windows 11, 12
	/// and 13 are brought to the front in that order, so the close and expand buttons draw above
	/// the main window.
	/// </summary>
	public virtual void OnGUI (){
		GUI.color = new Color(1, 1, 1, _alpha);
		if ((gSkin)) {
			GUI.skin = gSkin;
		} else {
			Debug.LogWarning("UnityPromo.js - gSkin must have GUISkin attached in editor.");
		}
		var fontPaths = new string[]{"promo/Arial_sm", "promo/Arial_md", "promo/Arial_lg", "promo/Arial_xl"};
		int fontIndex = 0;
		if (Screen.height >= 640) {
			fontIndex = 1;
		}
		if (Screen.height >= 1024) {
			fontIndex = 2;
		}
		if (Screen.height >= 2048) {
			fontIndex = 3;
		}
		GUI.skin.font = (Font)Resources.Load(fontPaths[fontIndex]);
		windowRect = new Rect(transitionXeffect, transitionYeffect, Screen.width, thePromoHeight);
		GUI.Window(11, windowRect, createMainPromoWindow, string.Empty);
		GUI.BringWindowToFront(11);
		// Puts the close button in the top-right corner of the main window and moves it with the
		// transition offsets.
		Rect windowRectClose = new Rect((transitionXeffect + windowRect.width) - closeButtonWH, transitionYeffect, closeButtonWH, closeButtonWH);
		GUI.Window(12, windowRectClose, CreateCloseButtonWindow, string.Empty);
		GUI.BringWindowToFront(12);
		if (!isFullScreen) {
			int expandButtonChoiceWH = (int)(expandButtonWH * 1.4f);
			// Centres the expand button horizontally and across the bottom edge; with
			// expandButtonWH 120 the window is 168 wide, and its top sits 84 above the promo's
			// bottom.
			Rect windowRectExpand = new Rect(transitionXeffect + windowRect.width / 2 - expandButtonChoiceWH / 2, (transitionYeffect + windowRect.height) - expandButtonChoiceWH / 2, expandButtonChoiceWH, expandButtonChoiceWH);
			GUI.Window(13, windowRectExpand, CreateExpandButtonWindow, string.Empty);
			GUI.BringWindowToFront(13);
		}
	}
	
	/// <summary>
	/// One menu line of menuHeight per category; createMainPromoWindow sets menuHeight to half a
	/// row before it calls this.
	/// </summary>
	public virtual int getMenuHeight (){
		return theMenu == null ? 0: ((int)(menuHeight * theMenu.Count));
	}
	
	public virtual void CreateCloseButtonWindow ( int windowID  ){
		Rect dismissButtonRect = new Rect(2, 2, closeButtonWH - 4, closeButtonWH - 4);
		// The button is not drawn until the delay passes: with timeWhenStarted 3 and
		// dismissButtonDelay 5, it appears once Time.time passes 8.
		if ((!((Time.time - timeWhenStarted) <= dismissButtonDelay) && GUI.Button(dismissButtonRect, string.Empty, "closebutton"))) {
			closePromo();
		}
	}
	
	public virtual void CreateExpandButtonWindow ( int windowID  ){
		// The 0.2 * expandButtonWH + 2 offset places the button near the middle of its 1.4 times
		// larger window.
		Rect expandButtonRect = new Rect(0.2f * expandButtonWH + 2, 0.2f * expandButtonWH + 2, expandButtonWH - 4, expandButtonWH - 4);
		if (GUI.Button(expandButtonRect, string.Empty, "expandbutton")) {
			// isExpanding lets Update grow the height gradually instead of jumping to full screen.
			isFullScreen = true;
			isExpanding = true;
		}
		Rect loadingRingRect = new Rect(0, 0, expandButtonWH * 1.37f, expandButtonWH * 1.37f);
		Vector2 loadingPivotPoint = new Vector2(loadingRingRect.x + loadingRingRect.width / 2, loadingRingRect.y + loadingRingRect.height / 2);
		// Spins the ring at 250 degrees per second about its own centre; the matrix is then reset
		// so later GUI calls are not rotated.
		GUIUtility.RotateAroundPivot(Time.time * 250, loadingPivotPoint);
		GUI.Label(loadingRingRect, string.Empty, "ppspin");
		GUI.matrix = Matrix4x4.identity;
	}
	
	/// <summary>
	/// The promo counts as loading while both theMenu and theRows are null, which is also the state
	/// handleClick sets before a reload.
	/// </summary>
	public virtual void createMainPromoWindow ( int windowID  ){
		var rectX = 0;
		var rectY = 0;
		var rectWidth = (int)windowRect.width;
		var rectHeight = (int)windowRect.height;
		var isLoading = (theMenu == null && theRows == null);
		Render_Colored_Rectangle(rectX, rectY, rectWidth, rectHeight, isLoading);
		if ((theMenu == null && theRows == null)) {
			// Resetting scrollMin to 0 makes the content branch recompute the height once the new
			// data arrives.
			scrollMin = 0;
			scrollVector = 0;
			Rect loadLabelRect = new Rect(0, windowRect.height / 2 - 32, windowRect.width, 65);
			var loadText = RuntimeServices.op_Addition("Loading", ((CurrentCategory != string.Empty) ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(" ", CurrentCategory), " Apps") : string.Empty));
			if ((android_store != string.Empty)) {
				loadText = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Loading ", readableMarket(android_store)), " Market");
			}
			// Time.time % 4 runs from 0 to under 4, so one to three dots cycle every four seconds;
			// at 10.5 seconds the remainder 2.5 adds two dots.
			for (int i = 1; i <= Time.time % 4; i++) {
				loadText = RuntimeServices.op_Addition(loadText, ".");
			}
			GUI.Label(loadLabelRect, loadText, "title_load");
		} else {
			loadStartTime = Time.time;
			showCloseButton = true;
			// Example: rowHeight 160, two categories (menu 160), ten rows of which two are half
			// rows gives 160 + 1600 - 160 = 1600. Content shorter than the window is raised to the
			// window height plus 10, which leaves 8 pixels of scroll.
			if (scrollMin == 0) {
				if (!isFullScreen && thePromoType == 4) thePromoHeight = rowHeight;
				// Must be set before getMenuHeight is read on the next line, since that height
				// depends on it.
				menuHeight = rowHeight / 2;
				scrollMin = topPadding + getMenuHeight() + (theRows.Count) * rowHeight - numberOfHalfRows * (rowHeight / 2);
				if (!(scrollMin >= windowRect.height)) scrollMin = windowRect.height + 10;
				scrollVector = 0;
			}
			CreateGroupWindow(1);
		}
	}
	
	public virtual void navigateToURL ( string theURL  ){
		promoLog(RuntimeServices.op_Addition("Opening: ", theURL));
		Application.OpenURL(theURL);
	}
	
	/// <summary>
	/// Each key of theMenu becomes one line of buttons that share the screen width. Hashtable
	/// enumeration order decides the line order. The menu height it returns is where
	/// CreateGroupWindow starts the rows.
	/// </summary>
	public virtual int createMainMenu (){
		var menuInc = 0;
		int result;
		if (theMenu != null) {
			IEnumerator keyIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(theMenu.Keys);
			while (keyIterator.MoveNext()) {
				object key = keyIterator.Current;
				if (!(key == null || theMenu == null)) {
					UnityScript.Lang.Array catArray = (UnityScript.Lang.Array)theMenu[key];
					UnityScript.Lang.UnityRuntimeServices.Update(keyIterator, key);
					// Width is rounded down and 1 is added, so the buttons overlap slightly
					// instead of leaving a gap. An empty category leaves its line empty.
					float buttonWidth = (int)(Screen.width / Mathf.Max(catArray.Count, 1)) + 1;
					var buttonInc = 0;
					IEnumerator itemIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(catArray);
					while (itemIterator.MoveNext()) {
						string menuItem = (string)RuntimeServices.Coerce(itemIterator.Current, typeof(string));
						var buttonRect = new Rect(buttonInc, menuInc, buttonWidth, menuHeight);
						if (GUI.Button(buttonRect, menuItem, ((CurrentCategory == menuItem) ? "selectedMenuItem" : "Button"))) {
							promoLog(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Menu Item Touched (", menuItem), ") @ "), Time.time));
							UnityScript.Lang.UnityRuntimeServices.Update(itemIterator, menuItem);
							// An item named "Dismiss" closes the promo instead of loading a
							// category.
							if ((menuItem ==  "Dismiss")) {
								closePromo();
							} else {
								CurrentCategory = menuItem;
								UnityScript.Lang.UnityRuntimeServices.Update(itemIterator, menuItem);
								// Reloads the whole promo for the chosen category; handleClick
								// clears rows and menu, so the loading label shows until the new
								// config arrives.
								handleClick("promoparams", RuntimeServices.op_Addition("kDesiredCategory=", menuItem));
								UnityScript.Lang.UnityRuntimeServices.Update(itemIterator, menuItem);
							}
						}
						buttonInc = (int)(buttonInc + buttonWidth);
					}
					menuInc = (int)(menuInc + menuHeight);
				}
			}
			result = getMenuHeight();
		} else {
			result = 0;
		}
		return result;
	}
	
	public virtual void CreateGroupWindow ( int windowID  ){
		int rowWidth = (int)(Screen.width - windowPad * 2);
		// The group is shifted by scrollVector so that everything drawn inside it scrolls, and it
		// is made tall enough to hold the full content.
		rowsRect = new Rect(windowPad, scrollVector, rowWidth, windowRect.height + scrollMin);
		GUI.BeginGroup(rowsRect);
		int inc = 0;
		int half_inc = 0;
		int mainMenuHeight = createMainMenu();
		// The menu is already drawn, so it stays visible even when there are no rows.
		if ((theRows == null || theRows.Count <= 0)) {
			GUI.EndGroup();
			return;
		}
		IEnumerator rowIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(theRows);
		while (rowIterator.MoveNext()) {
			Hashtable item = (Hashtable)RuntimeServices.Coerce(rowIterator.Current, typeof(Hashtable));
			string title = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "title", string.Empty), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			string style = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "style", "Button"), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			string imagePath = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "imageurl", string.Empty), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			string type = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "type", "full"), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			string action = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "action", "none"), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			string theParams = (string)RuntimeServices.Coerce(getValueFromHashTb(item, "params", string.Empty), typeof(string));
			UnityScript.Lang.UnityRuntimeServices.Update(rowIterator, item);
			// Each earlier half row pulls later rows up by rowHeight / 2 + 1. With rowHeight 160
			// and a 160 menu, a full row sits at 160 and a half row at 320; the next row then sits
			// at 160 + 320 - 81 = 399.
			var yPos = mainMenuHeight + topPadding + (inc * rowHeight) - (half_inc * ((rowHeight / 2) + 1));
			var xPos = leftPadding;
			if ((type ==  "half")) {
				var halfRect = new Rect(0, yPos, rowWidth, rowHeight / 2);
				half_inc++;
				// shouldCancelTouches is set by a drag in Update, so letting go after scrolling
				// does not fire a row action.
				if ((GUI.Button(halfRect, title, style) && !shouldCancelTouches)) {
					handleClick(action, theParams);
				}
			} else if ((type ==  "banner")) {
				var lRect = new Rect(0, yPos, rowWidth, rowHeight);
				if ((GUI.Button(lRect, string.Empty, style) && !shouldCancelTouches)) {
					handleClick(action, theParams);
				}
				var titleRect = new Rect(xPos, yPos, rowWidth - 2 * leftPadding, rowHeight);
				// The banner image fills the row; the empty button drawn under it takes the tap.
				Texture2D tex = (Texture2D)RuntimeServices.Coerce(getImageForPath(imagePath), typeof(Texture2D));
				GUI.Label(titleRect, tex);
			} else {
				// Square icon inset by iconPadding at the left of the row, with the title in the
				// remaining width.
				Rect iconRect = new Rect(xPos + iconPadding, yPos + iconPadding, rowHeight - 2 * iconPadding, rowHeight - 2 * iconPadding);
				xPos = xPos + leftPadding + rowHeight;
				var titleWidth = rowWidth - rowHeight - 2 * leftPadding;
				var titleRect = new Rect(xPos, yPos, titleWidth, rowHeight);
				Rect lRect = new Rect(0, yPos, rowWidth, rowHeight);
				if ((GUI.Button(lRect, string.Empty, style) && !shouldCancelTouches)) {
					handleClick(action, theParams);
				}
				// Rows without an image URL draw no icon and start no download.
				if ((imagePath !=  null) && (imagePath !=  string.Empty)) {
					Texture2D iconTexture = (Texture2D)RuntimeServices.Coerce(getImageForPath(imagePath), typeof(Texture2D));
					if ((iconTexture != null)) {
						GUI.DrawTexture(iconRect, iconTexture);
					}
				}
				GUI.Label(titleRect, title, labelGUITag);
			}
			inc++;
		}
		GUI.EndGroup();
	}
	
	public virtual object getValueFromHashTb ( Hashtable hashTbl , string key , string deflt  ){
		return (!hashTbl.ContainsKey(key)) ? deflt: hashTbl[key];
	}
	
	/// <summary>
	/// Unknown actions only log; "promoparams" resets the retry count and reloads with the given
	/// parameters.
	/// </summary>
	public virtual void handleClick ( string action , string parameters  ){
		if (handlingClick) return;
		handlingClick = true;
		promoLog(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Performing action: ", action), " with params: "), parameters));
		if ((action ==  "none")) {
		} else if ((action ==  "openurl")) {
			navigateToURL(parameters);
		} else if ((action ==  "promoparams")) {
			promoFails = 0;
			theRows = null;
			theMenu = null;
			showCloseButton = false;
			StartCoroutine_Auto(loadPromoJSON(getPromoURLWithAddParameters(parameters)));
		}
		handlingClick = false;
	}
	
	/// <summary>
	/// Fade types start fully transparent in place, and slide types start just off the matching
	/// screen edge; those starting offsets are saved as the exit target.
	/// </summary>
	public virtual void doTransitionPrep (){
		if (transitionType == transitionTypeFade) {
			_alpha = 0;
		} else if (transitionType == transitionTypeFadeInInstantOut) {
			_alpha = 0;
		} else if (transitionType == transitionTypeFromTop) {
			transitionXeffect = 0;
			transitionYeffect = -thePromoHeight;
		} else if (transitionType == transitionTypeFromLeft) {
			transitionXeffect = -Screen.width;
			transitionYeffect = 0;
		} else if (transitionType == transitionTypeFromRight) {
			transitionXeffect = 2 * Screen.width;
			transitionYeffect = 0;
		} else if (transitionType == transitionTypeFromBottom) {
			transitionXeffect = 0;
			transitionYeffect = Screen.height;
		}
		transitionXeffectOrig = transitionXeffect;
		transitionYeffectOrig = transitionYeffect;
	}
	
	/// <summary>
	/// Mathf.MoveTowards limits each step to t * 200. Fades pass deltaTime / 100, a step of 2 *
	/// deltaTime, so alpha goes from 0 to 1 in about half a second. Slides pass 2 * deltaTime, 400
	/// pixels per second, so a 560 slide takes about 1.4 seconds.
	/// </summary>
	public virtual float stepValue ( float from , float to , float t  ){
		return Mathf.MoveTowards(from, to, t * 200);
	}
	
	public virtual void handleTransitions (){
		if ((transitionType == transitionTypeFade)) {
			if ((transitionDirectionIsIn && !(_alpha >= 1))) {
				// The target of 2 or -2 keeps the step size fixed; the >= 1 and <= 0 checks end
				// the fade.
				_alpha = stepValue(_alpha, 2f, Time.deltaTime / 100);
			} else if ((!transitionDirectionIsIn && !(_alpha <= 0))) {
				_alpha = stepValue(_alpha, -2f, Time.deltaTime / 100);
			} else if (!transitionDirectionIsIn) {
				doDestroy();
			}
		} else if ((transitionType == transitionTypeFadeInInstantOut)) {
			if ((transitionDirectionIsIn && !(_alpha >= 1))) {
				_alpha = stepValue(_alpha, 2f, Time.deltaTime / 100);
			} else if (!transitionDirectionIsIn) {
				doDestroy();
			}
		} else if (((transitionType == transitionTypeFromTop) || ((transitionType == transitionTypeFromLeft) || ((transitionType == transitionTypeFromRight) || (transitionType == transitionTypeFromBottom))))) {
			if ((transitionDirectionIsIn == true)) {
				if (!(transitionXeffect == 0 && transitionYeffect == 0)) {
					transitionXeffect = (int) stepValue(transitionXeffect, 0, 2 * Time.deltaTime);
					transitionYeffect = (int) stepValue(transitionYeffect, 0, 2 * Time.deltaTime);
					return;
				} else {
					return;
				}
			} else if ((transitionDirectionIsIn == false && transitionXeffect == transitionXeffectOrig &&  transitionYeffect == transitionYeffectOrig)) {
				doDestroy();
			} else {
				if (!(transitionDirectionIsIn)) {
					transitionXeffect = (int) stepValue(transitionXeffect, transitionXeffectOrig, 2 * Time.deltaTime);
					transitionYeffect = (int) stepValue(transitionYeffect, transitionYeffectOrig, 2 * Time.deltaTime);
				}
			}
		}
	}
	
	
	public virtual void Update (){
		handleTransitions();
		// While expanding, the height eases toward 1.5 times the screen height so that it passes
		// the screen height in finite time; the next frame then snaps it to exactly Screen.height.
		// Example: screen 1000 and promo 500 at deltaTime 0.016 gives 516.
		if (isFullScreen && thePromoHeight != Screen.height) {
			if (isExpanding && thePromoHeight < Screen.height) thePromoHeight = (int) Mathf.Lerp(thePromoHeight, 1.5f * Screen.height, Time.deltaTime); else thePromoHeight = Screen.height;
			if (transitionType == transitionTypeFromTop) {
				// Keeps the slide-out target one full promo height above the screen after the
				// promo grows.
				transitionYeffectOrig = -thePromoHeight;
			}
		} else {
			isExpanding = false;
		}
		float previousVector = scrollVector;
		resistance = 1f;
		marginPressure = 0;
		// Past the top, resistance falls linearly over scrollMargin and marginPressure pushes
		// back. At scrollVector 50 with a margin of 100, resistance is 0.5 and the push is 200 *
		// deltaTime.
		if (!(scrollVector < scrollMax)) {
			resistance = Mathf.Lerp(1f, 0, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMax) / scrollMargin));
			marginPressure = - ((1f - resistance) * marginSpringiness * Time.deltaTime);
		}
		// How far the content can scroll; -ceiling is the bottom limit. For example, scrollMin
		// 1600 and window 560 give 1038, so at scrollVector -1088 resistance is 0.5.
		int ceiling = (int)(scrollMin - windowRect.height - 2);
		if (!(scrollVector > - ceiling)) {
			resistance = Mathf.Lerp(1f, 0, Mathf.Abs((Mathf.Abs(scrollVector) - ceiling) / scrollMargin));
			marginPressure = ((1f - resistance) * marginSpringiness * Time.deltaTime);
		}
		float masterDeltaY = 0;
		if (Input.GetMouseButton(0)) {
			var pos = Input.mousePosition;
			// The first frame of a press only records the position, so no jump is applied, and
			// clears the cancel flag so that a tap can still press a button.
			if (!hasPreviousMousePos) {
				previousMousePos = Input.mousePosition;
				hasPreviousMousePos = true;
				shouldCancelTouches = false;
			}
			// Mouse Y grows upward, and the -1 in the swipe branch turns an upward drag into a
			// more negative scrollVector, so the content follows the finger.
			masterDeltaY = pos.y - previousMousePos.y;
			previousMousePos = pos;
		} else if (Input.GetMouseButtonUp(0)) {
			// Kept until the next press: this frame's OnGUI, after Update, still sees the release.
		} else {
			hasPreviousMousePos = false;
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Moved) {
					masterDeltaY = touch.deltaPosition.y;
				} else if (touch.phase == TouchPhase.Ended) {
					shouldCancelTouches = false;
				}
			}
		}
		if ((Mathf.Abs(masterDeltaY) > 0)) {
			// Swiping
			shouldCancelTouches = true;
			isScrolling = true;
			deltaY = masterDeltaY * touchSpeed * -1 * resistance;
			// The clamp allows scrollMargin of overshoot at each end, and resistance slows motion
			// beyond the limits.
			scrollVector = Mathf.Clamp(scrollVector + deltaY, - (scrollMin + scrollMargin), (scrollMax + scrollMargin));
			startTime = Time.time;
		} else {
			// Coasting
			isScrolling = false;
			// The Lerp factor grows with the time since the last drag, so at coastSpeed 0.5 the
			// glide dies out after two seconds. Margin pressure is added after the clamp, which
			// pulls an overshot list back.
			deltaY = Mathf.Lerp(deltaY, 0, (Time.time - startTime) * coastSpeed) * resistance;
			scrollVector = Mathf.Clamp(scrollVector + deltaY, - (scrollMin + scrollMargin), (scrollMax + scrollMargin)) + marginPressure;
		}
	}
	
	/// <summary>
	/// Pointer position from the previous held frame; hasPreviousMousePos is false until a press
	/// has been seen.
	/// </summary>
	private Vector3 previousMousePos;
	private bool hasPreviousMousePos;
	
}
