namespace iGUI {
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	/// <summary>
	/// iGUI texture animation
	/// </summary>
	public class iGUITextureAnimation:MonoBehaviour {
		[SerializeField][HideInInspector] private string m_target = "";
		private FieldInfo targetFieldInfo;
		private PropertyInfo targetProperty;
		private Texture originalTexture;
		private iGUIElement targetElement;
		private GUIStyleState targetStyleState;
		/// <summary>
		/// The name of this texture animation.
		/// </summary>
		public string name = "animation1";
		/// <summary>
		/// The target field (optionally a style state, e.g. "style.normal") whose texture is animated.
		/// </summary>
		public string targetField {
			get {
				return m_target;
			}
			set {
				m_target = value;
				if(targetProperty != null) {
					targetProperty.SetValue(targetStyleState, originalTexture, null);
				} else if(targetFieldInfo != null) {
					targetFieldInfo.SetValue(targetElement, originalTexture);
				}
				targetFieldInfo = null;
				targetProperty = null;
			}
		}
		/// <summary>
		/// The images for animation. 
		/// </summary>
		public List<Texture> images = new List<Texture>();
		/// <summary>
		/// The frame rate for animation.
		/// </summary>
		public float framesPerSecond = 25;
		/// <summary>
		/// Whether the animation should start playing automatically once the game starts or object is initialized
		/// </summary>
		public bool autoPlay = true;
		/// <summary>
		/// Whether the frames should be played forward and backwards.
		/// </summary>
		public bool pingPong = false;
		/// <summary>
		/// The loop type of animation.
		/// </summary>
		public iGUITextureAnimationLoopType loopType = iGUITextureAnimationLoopType.Loop;
		/// <summary>
		/// State of the animation manager
		/// </summary>
		public iGUITextureAnimationState state {
			get {
				return m_state;
			}
		}
		private iGUITextureAnimationState m_state = iGUITextureAnimationState.Stopped;
		void Start() {
			if(autoPlay) {
				playFromStart();
			}
		}
		/// <summary>
		/// Plays or resumes the animation
		/// </summary>
		public void play() {
			m_state = iGUITextureAnimationState.Playing;
			if(pingPong && totalTimePassed == 0) {
				totalTimePassed = -1f / (2f * framesPerSecond) + 0.001f;
			}
			executeCallback(playCallback);
		}
		private void executeCallback(iGUIAnimationEventCallback callback) {
			if(callback != null) {
				callback(this);
			}
		}
		/// <summary>
		/// Starts playing animation from the first frame
		/// </summary>
		public void playFromStart() {
			lastFrame = -10;
			totalTimePassed = 0;
			lastTotalTimePassed = 0;
			play();
			executeCallback(playFromStartCallback);
		}
		/// <summary>
		/// Stops the animation, the start frame is set as if the animation was not started.
		/// </summary>
		public void stop() {
			if(targetElement == null) {
				targetElement = GetComponent<iGUIElement>();
			}
			if(targetProperty != null) {
				targetProperty.SetValue(targetStyleState, originalTexture, null);
			} else if(targetFieldInfo != null) {
				targetFieldInfo.SetValue(targetElement, originalTexture);
			}
			totalTimePassed = 0;
			lastTotalTimePassed = 0;
			lastFrame = -10;
			m_state = iGUITextureAnimationState.Stopped;
			executeCallback(stopCallback);
		}
		/// <summary>
		/// Pauses the animation
		/// </summary>
		public void pause() {
			m_state = iGUITextureAnimationState.Paused;
			executeCallback(pauseCallback);
		}
		private float totalTimePassed = 0f;
		private float lastTotalTimePassed = 0;
		private int lastFrame = -10;
		private int imagesCount = 0;
		private int currentFrame = -10;
		private float frameDuration = 0f;
		private float animDuration = 0f;
		void Update() {
			if(state != iGUITextureAnimationState.Playing) {
				return;
			}
			imagesCount = images.Count;
			lastTotalTimePassed = totalTimePassed;
			lastFrame = currentFrame;
			totalTimePassed += iGUIRoot.instance.deltaTime;
			frameDuration = 1f / framesPerSecond;
			animDuration = frameDuration * imagesCount;
			if(targetElement == null) {
				targetElement = GetComponent<iGUIElement>();
			} else if(imagesCount > 1 && m_target.Length > 0) {
				if(pingPong) {
					totalTimePassed = totalTimePassed % (animDuration * 2);
					currentFrame = (Mathf.RoundToInt((Mathf.PingPong(totalTimePassed, imagesCount * frameDuration) - frameDuration * 0.5f) * framesPerSecond)) % imagesCount;
				} else {
					totalTimePassed = totalTimePassed % animDuration;
					currentFrame = (Mathf.RoundToInt(totalTimePassed * framesPerSecond)) % imagesCount;
				}
				if(lastTotalTimePassed > totalTimePassed) {
					if(pingPong) {
						switch(loopType) {
							case iGUITextureAnimationLoopType.Pause:
							case iGUITextureAnimationLoopType.RewindAndPause:
								pause();
								lastFrame = -10;
								totalTimePassed = 0;
								lastTotalTimePassed = 0;
								executeCallback(cycleCompleteCallback);
								return;
							case iGUITextureAnimationLoopType.Stop:
								stop();
								executeCallback(cycleCompleteCallback);
								return;
							default:
								executeCallback(cycleCompleteCallback);
								break;
						}
					} else {
						switch(loopType) {
							case iGUITextureAnimationLoopType.Pause:
								pause();
								lastFrame = -10;
								currentFrame = imagesCount - 1;
								totalTimePassed = 0;
								lastTotalTimePassed = 0;
								break;
							case iGUITextureAnimationLoopType.RewindAndPause:
								pause();
								lastFrame = -10;
								currentFrame = 0;
								totalTimePassed = 0;
								lastTotalTimePassed = 0;
								break;
							case iGUITextureAnimationLoopType.Stop:
								stop();
								executeCallback(cycleCompleteCallback);
								return;
						}
						executeCallback(cycleCompleteCallback);
					}
				}
				if(lastFrame != currentFrame) {
					if(targetProperty != null) {
						targetProperty.SetValue(targetStyleState, images[currentFrame], null);
						executeCallback(textureChangeCallback);
					} else if(targetFieldInfo == null) {
						string[] rpaths = m_target.Split('.');
						targetFieldInfo = targetElement.GetType().GetField(rpaths[0]);
						if(rpaths.Length > 1) {
							targetProperty = targetFieldInfo.FieldType.GetProperty(iGUIElement.getCamelCase(rpaths[1])).PropertyType.GetProperty("background");
							GUIStyle guistyle = targetFieldInfo.GetValue(targetElement) as GUIStyle;
							targetStyleState = targetFieldInfo.FieldType.GetProperty(iGUIElement.getCamelCase(rpaths[1])).GetValue(guistyle, null) as GUIStyleState;
							originalTexture = targetProperty.GetValue(targetStyleState, null) as Texture;
						} else {
							originalTexture = targetFieldInfo.GetValue(targetElement) as Texture;
						}
						if(targetProperty != null) {
							targetProperty.SetValue(targetStyleState, images[currentFrame], null);
							executeCallback(textureChangeCallback);
						} else if(targetFieldInfo != null) {
							targetFieldInfo.SetValue(targetElement, images[currentFrame]);
							executeCallback(textureChangeCallback);
						}
					} else {
						targetFieldInfo.SetValue(targetElement, images[currentFrame]);
						executeCallback(textureChangeCallback);
					}
				}
			}
		}
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback playCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback playFromStartCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback pauseCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback stopCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback cycleCompleteCallback = null;
		[System.NonSerialized][HideInInspector] public iGUIAnimationEventCallback textureChangeCallback = null;
	}
}
