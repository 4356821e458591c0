/*
 * Runs the per-frame input pipeline as a singleton. Each Update refreshes time, watches the screen
 * size and drops touches that ended last frame. It merges an optional mouse-simulated touch with
 * device touches into the shared static touches list, derives velocity and stationary flags, then
 * updates the gesture recognizers in a fixed order. Touch records are pooled by finger id in
 * touchInfoMap, so a finger keeps its TouchInfo across frames. Awake resets the static state and
 * sets the DPI before the recognizers are gathered.
 */
using MobileInputExtensions;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MobileInputRuntime {

    /// <summary>
    /// RequireComponent makes Unity add a TouchingRecognizer to the same object when this component
    /// is added.
    /// </summary>
    [RequireComponent( typeof(TouchingRecognizer))]
    public class MobileInput : SingletonBehaviour<MobileInput> {

		// PUBLIC FIELDS.

		public event Action OnResolutionChanged = ()=>{};
		/// <summary>
		/// Both are raised around the recognizer loop each frame; they start with empty delegates
		/// so they can be invoked without a null check.
		/// </summary>
		public event Action OnBeforeUpdateGestures = ()=>{};
		public event Action OnAfterUpdateGestures = ()=>{};
		
		public bool mouseSimulateTouch = true;
		public LengthUnit defaultLengthUnit;
		public DpiConfiguration advancedDpiConfiguration = new DpiConfiguration();
		public bool ignoreWarnings;
        // PUBLIC STATIC FIELDS.

		public static List<TouchInfo> touches = new List<TouchInfo>(10); // this can be acessed in exchange for GetTouchCount and GetTouch
		/// <summary>
		/// Refreshed from touches.Count once per Update, after touches are added and before
		/// recognizers run, so all recognizers see the same count in a frame.
		/// </summary>
		public static int touchCount = 0; // caching specific for editor mode
        public static float realtimeSinceStartup = 0; // same as Time.realtimesinceStartup, can be used outside the main thread.
        public static float gametimeSinceStartup = 0; // equals its Unity analogous.

		/// <summary>
		/// The two factors stay reciprocal; DetermineDpi overwrites both in Awake.
		/// </summary>
		public static float pixelsToInches = (1f / 300f);
		public static float inchesToPixels = 300f;

		// PRIVATE FIELDS.
		
		private List<TouchInfo> removeOnNextUpdate = new List<TouchInfo>(10);
		/// <summary>
		/// Compared in FillAdditionalTouchInfo against each frame's speed to set a moving touch's
		/// isRoughlyStationary flag.
		/// </summary>
		public 	Length 		 roughlyStationaryVelocityThreshold = new Length( LengthUnit.Inches, 0.70f, ignoreWarnings:true);
		private TouchInfo 	 mouseTouchInfo = new TouchInfo();
		private GestureRecognizer[] gestureRecognizers = new GestureRecognizer[ 0];
		private int 		 gestureRecognizerCount = 0;
		
		// ALLOCATION AVOIDANCE FIELDS.
		
		private static int i = 0;
		private static int count = 0;
		private static float lastTime = 0;
		
		// PRIVATE STATIC FIELDS.

		private static int touchInfoSize = 10;
		/// <summary>
		/// Indexed by fingerId; it grows when a larger id arrives, and a slot is cleared one frame
		/// after its touch ends or is canceled.
		/// </summary>
		private TouchInfo[] touchInfoMap = new TouchInfo[10];
		private bool isMobileDevice = false;
		
		public static SubscriptionBase lastSubscription = null;
		private static int screenWidth, screenHeight;
        // METHODS

        protected override void Awake() {
            base.Awake();

			// reset fields.
			MobileInput.touches.Clear();
			MobileInput.touchCount = 0;
            MobileInput.realtimeSinceStartup = Time.realtimeSinceStartup;
			lastTime = MobileInput.realtimeSinceStartup;
			touchInfoSize = 10;
			lastSubscription = null;

			DeterminePlatform();
			DetermineDpi();
			CheckScreenResolution();
			// Recognizers are gathered only after the platform and DPI are set.
			ReinitializeGestures();
			roughlyStationaryVelocityThreshold.FillFastPixels();
        }  

		protected override void OnDestroy() {
			base.OnDestroy();
			lastSubscription = null;
		}

		private void Update() {
			MobileInput.realtimeSinceStartup = Time.realtimeSinceStartup;
			MobileInput.gametimeSinceStartup += Time.deltaTime;
			CheckScreenResolution();

            // Removal comes first, so touches that ended or were canceled last frame stay visible
            // to recognizers for one full frame before being dropped.
            RemoveCompletedTouchInfos();

			if( !isMobileDevice && mouseSimulateTouch) UpdateMouseInfo();
			UpdateTouchInfo();
			MobileInput.touchCount = MobileInput.touches.Count; // caching specific for editor mode.

			FillAdditionalTouchInfo();

			UpdateGestureRecognizers();
        }
		
		private void CheckScreenResolution() {
			if( screenHeight != Screen.height || screenWidth != Screen.width) {
				screenHeight = Screen.height;
				screenWidth = Screen.width;
				// The stored size starts at zero, so the first check in the application fires this
				// event.
				OnResolutionChanged();
			}
		}
		
		private void DeterminePlatform() {
			switch( Application.platform) {
				case RuntimePlatform.Android:
				case RuntimePlatform.IPhonePlayer:
					isMobileDevice = true;
					break;
				default: isMobileDevice = false;
					break;
			}
		}
		
		private void ReinitializeGestures() {
			
			// update and sort gesture recognizers
			gestureRecognizers = UnityEngine.Object.FindObjectsOfType( typeof( GestureRecognizer)) as GestureRecognizer[];
			// Sorted ascending by each type's gesture order; for example, order-500 tap runs
			// before order-600 long press, which runs before order-700 drag, flick and swipe.
			System.Array.Sort( gestureRecognizers,
			                  (GestureRecognizer g1, GestureRecognizer g2) => MobileInputUtils.GetGestureRecognizerOrder( g1.GetType()).CompareTo(MobileInputUtils.GetGestureRecognizerOrder(g2.GetType())));
			gestureRecognizerCount = gestureRecognizers.Length;
		} 


		private void DetermineDpi() {

			if( Application.isEditor) {
				inchesToPixels = advancedDpiConfiguration.defaultEditorDpi;
			} else if( isMobileDevice) {
				inchesToPixels = advancedDpiConfiguration.defaultMobileDpi;
			} else {
				inchesToPixels = advancedDpiConfiguration.defaultNonMobileDpi;
			}

			// A reported DPI between 50 and 10000 overrides the configured default; a Screen.dpi
			// of 0 keeps the default, while 326 replaces it and makes pixelsToInches about
			// 0.00307.
			if( Screen.dpi > 50f && Screen.dpi < 10000) {
				inchesToPixels = Screen.dpi;
			}

			pixelsToInches = 1f / inchesToPixels;
			
		}
		
		
		private void RemoveCompletedTouchInfos() {
			count = removeOnNextUpdate.Count;
			for( i = 0; i < count; i++ ) {
				// Freeing the slot makes the next touch with this finger id get a new TouchInfo.
				touchInfoMap[ removeOnNextUpdate[ i].fingerId] = null;
				MobileInput.touches.Remove( removeOnNextUpdate[ i]);
			}
			removeOnNextUpdate.Clear();
		}
		
		
		private void UpdateMouseInfo() {
			
			// check if mouse down event occured.
			if( Input.GetMouseButtonDown(0)) {
				
				// reset old data.
				mouseTouchInfo.Reset();
				
				// assign new data.
				mouseTouchInfo.deltaPosition = Vector2.zero;
				mouseTouchInfo.startPosition = Input.mousePosition;
				mouseTouchInfo.startTime = MobileInput.realtimeSinceStartup;
				mouseTouchInfo.position = mouseTouchInfo.startPosition;
				mouseTouchInfo.deltaTime = 0;
				// The mouse uses finger id -1, which GetTouchInfo maps to this single record
				// instead of a map slot.
				mouseTouchInfo.fingerId = -1;
				mouseTouchInfo.phase = TouchPhase.Began;
				// The Contains check keeps the shared mouse record in the list at most once.
				if( !MobileInput.touches.Contains( mouseTouchInfo)) {
					MobileInput.touches.Add(mouseTouchInfo);
				}
				
				// save the last time the mouse was registered as moved.
				lastTime = MobileInput.realtimeSinceStartup;
				
			} else if( Input.GetMouseButton(0)) {
				
				// assign new data.
				mouseTouchInfo.deltaPosition = MobileInputUtils.ToVec2XY( Input.mousePosition) - mouseTouchInfo.position;
				mouseTouchInfo.position = Input.mousePosition;
				mouseTouchInfo.deltaTime = MobileInput.realtimeSinceStartup - lastTime;
				mouseTouchInfo.fingerId = -1;
				if( Mathf.Approximately( mouseTouchInfo.deltaPosition.x, 0) && Mathf.Approximately( mouseTouchInfo.deltaPosition.y, 0)) {
					mouseTouchInfo.phase = TouchPhase.Stationary;
				} else {
					mouseTouchInfo.phase = TouchPhase.Moved;
				}
				
				// save the last time the mouse was registered as moved.
				lastTime = MobileInput.realtimeSinceStartup;
				
			} else if( Input.GetMouseButtonUp(0)) {
				
				// assign new data.
				mouseTouchInfo.deltaPosition = MobileInputUtils.ToVec2XY( Input.mousePosition) - mouseTouchInfo.position;
				mouseTouchInfo.position = Input.mousePosition;
				mouseTouchInfo.deltaTime = MobileInput.realtimeSinceStartup - lastTime;
				mouseTouchInfo.fingerId = -1;
				mouseTouchInfo.phase = TouchPhase.Ended;
				
			}
			
			// no more work is required if no finger/mouse touchs the screen.
			if( !Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
				MobileInput.touches.Remove(mouseTouchInfo);
		}
		
		private void UpdateTouchInfo() {
			
			count = Input.touchCount;
			for( i = 0; i < count; i++ ) {
				
				Touch unityTouch = Input.GetTouch(i);
				
				// Existing records are reused per finger id; a new one is created only when the
				// slot is empty.
				TouchInfo _touch = GetOrCreateTouchInfo( unityTouch.fingerId);
				
				_touch.fingerId = unityTouch.fingerId;
				_touch.deltaPosition = unityTouch.deltaPosition;
				_touch.position = unityTouch.position;
				_touch.deltaTime = unityTouch.deltaTime;
				_touch.phase = unityTouch.phase;
				
				switch( _touch.phase) {
					
					// when a finger was put on the screen, create a new TouchInfo entry.
					case TouchPhase.Began:
						// Reset clears the movement, buffers and flags left from the record's last
						// use before the start data is written.
						_touch.Reset();
						_touch.startPosition = unityTouch.position;
						_touch.startTime = realtimeSinceStartup;
						MobileInput.touches.Add( _touch);
						break;
					
					// when a finger touche is canceled or ended then remove the TouchInfo entry.               
					case TouchPhase.Ended:  // fall through.
					case TouchPhase.Canceled:
						// Removed at the start of the next Update, not now, so this frame's
						// recognizers still see the ending touch.
						removeOnNextUpdate.Add( _touch);
						break;
				}
				
			}
			
		}
		
		private void FillAdditionalTouchInfo() {
			
			for( i = 0; i < MobileInput.touchCount; i++ ) {
				
				TouchInfo _touch = MobileInput.touches[i];

				switch( _touch.phase) {
				
				case TouchPhase.Began:
					break;
				
				case TouchPhase.Stationary:
					_touch.velocityBuffer.Add(Vector2.zero);
					_touch.isRoughlyStationary = true;
					break;
				
				case TouchPhase.Moved: // fall through.
				case TouchPhase.Canceled: 
					// Sums absolute per-axis steps, so moving 10 pixels right and then 10 left
					// gives (20, 0) while totalDisplacement is zero.
					_touch.totalMovement += _touch.deltaPosition.Abs();
					// Pixels per second from this frame's delta; for example, a 6 pixel move over
					// 0.02 s gives a speed of 300.
					Vector2 velocity = _touch.deltaPosition / _touch.deltaTime;
					float speed = velocity.magnitude;
					_touch.velocityBuffer.Add( velocity);
					_touch.speedBuffer.Add( speed);
					if( speed > roughlyStationaryVelocityThreshold.pixels) {
						_touch.isRoughlyStationary = false;
					} else {
						_touch.isRoughlyStationary = true;
					}
					break;
					
				case TouchPhase.Ended:
					// implicit remove from buffers.
					break;
				}
				
			}
		}

		public TouchInfo GetTouchInfo(int fingerId) {

			// for touches don't add a new one if it's not available.
			// just return the existing touches or null if the touch id is unknown.
			if( fingerId >= touchInfoSize) {
				ResizeTouchInfoMap(fingerId + 1);
			} else if( fingerId == -1) {
				return mouseTouchInfo;
			}
			return touchInfoMap[ fingerId];
		}
		
		public TouchInfo GetOrCreateTouchInfo(int fingerId) {

            TouchInfo item = GetTouchInfo( fingerId);

            // The slot is filled here, so later lookups for this finger id return the same record.
            if( item == null) {
				touchInfoMap[ fingerId] = new TouchInfo();
                return touchInfoMap[ fingerId];
			} else return item;
		}
		
		private void ResizeTouchInfoMap(int newSize) {
			System.Array.Resize(ref touchInfoMap, newSize);
			MobileInput.touchInfoSize = newSize;
		}
				
		private void UpdateGestureRecognizers() {

			OnBeforeUpdateGestures();
			for( i = 0; i < gestureRecognizerCount; i++) {
				gestureRecognizers[ i]._InternalUpdate(); // _Internal assures that the update call is actually done on the main thread, but still possible outside.
			} 
			OnAfterUpdateGestures();
		}
        

		// CONVENIENCE FUNCTIONS FOR SUBSCRIBING TO GESTURES.
		public static Subscription<T> On<T>() where T : DiscreteGesture { return new DiscreteSubscription<T>();}
		public static Subscription<T> OnBegin<T>() where T : ContinousGesture { return new BeginSubscription<T>();}
		public static Subscription<T> OnEnd<T>() where T : ContinousGesture { return new EndSubscription<T>();}
		public static Subscription<T> OnCancel<T>() where T : ContinousGesture { return new CancelSubscription<T>();}
		public static Subscription<T> During<T>() where T : ContinousGesture { return new DuringSubscription<T>();}
		
		public static Subscription<T> On<T>( string recognizerName) where T : DiscreteGesture { return new DiscreteSubscription<T>( recognizerName);}
		public static Subscription<T> OnBegin<T>( string recognizerName) where T : ContinousGesture { return new BeginSubscription<T>( recognizerName);}
		public static Subscription<T> OnEnd<T>( string recognizerName) where T : ContinousGesture { return new EndSubscription<T>( recognizerName);}
		public static Subscription<T> OnCancel<T>( string recognizerName) where T : ContinousGesture { return new CancelSubscription<T>( recognizerName);}
		public static Subscription<T> During<T>( string recognizerName) where T : ContinousGesture { return new DuringSubscription<T>( recognizerName);}

    }

	[System.Serializable]
	public class DpiConfiguration {
		
		/// <summary>
		/// Fallback DPI values used by DetermineDpi when the platform reports none in the accepted
		/// range.
		/// </summary>
		public float defaultEditorDpi = 120;
		public float defaultMobileDpi = 300;
		public float defaultNonMobileDpi = 120;
	}
    
}
