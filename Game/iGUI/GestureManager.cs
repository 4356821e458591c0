/*
 * Keeps a short static buffer of recent touches for one finger and computes the summed time,
 * displacement and velocity across it. It then runs a fixed list of gesture recognizers to set a
 * gesture id. init must run before pushTouch because it creates the buffer and fills the
 * recognizer list. Each push resets the id to 0, meaning no gesture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI {
	public class GestureManager {
		public static int frameBufferCount = 3;
		
		static int gestureIdPool = 1;
		public const int SwipeRight = 1;
		public const int SwipeLeft = 2;
		public const int SwipeUp = 3;
		public const int SwipeDown = 4;
		public const int SingleTap = 5;
		
		public static bool isReady = false;
		
		static FixedQueue<Touch> m_touchQueue;
				
		static Vector2 m_velocityVector;
		static Vector2 m_totalDeltaPosition;
		static float m_totalDeltaTime;
		static int m_gestureId = 0;
		
		static List<GestureRecognitor> recognitors = new List<GestureRecognitor>();
		
		public static int gestureId {
			get {
				return m_gestureId;
			}
		}
		
		public static Vector2 velocityVector {
			get {
				return m_velocityVector;
			}
		}
		
		public static Vector2 totalDeltaPosition {
			get {
				return m_totalDeltaPosition;
			}
		}
		
		public static float totalDeltaTime {
			get {
				return m_totalDeltaTime;
			}
		}

		
		internal static void init() {
			// The buffer holds at most frameBufferCount touches, so changing that value only
			// affects later init calls.
			m_touchQueue = new FixedQueue<Touch> (frameBufferCount);
			
			recognitors.Clear();
			
			// The order must match the constants: the first recognizer that matches yields id 1
			// (SwipeRight), and the fifth yields id 5 (SingleTap).
			recognitors.Add (new SwipeRight ());
			recognitors.Add (new SwipeLeft ());
			recognitors.Add (new SwipeUp ());
			recognitors.Add (new SwipeDown ());
			recognitors.Add (new SingleTap ());
		}
				
		internal static void pushTouch(Touch touch) {
			m_gestureId = 0;
			
			if(touch.phase == TouchPhase.Began) {
				// A new touch starts a fresh buffer, and no gesture is evaluated on the Began
				// frame.
				m_touchQueue.Clear();
				m_touchQueue.Queue(touch);
			} else {
				m_touchQueue.Queue(touch);
				
				m_totalDeltaTime = 0f;
				for(int i = 0; i < m_touchQueue.Count; i++) {
					m_totalDeltaTime += m_touchQueue.Get(i).deltaTime;
				}
				// Below 0.01 s the velocity is zeroed instead of dividing by a tiny time. For
				// example, a 0.05 s total with delta (10,-20) gives (200,400) after the y flip.
				if(m_totalDeltaTime > 0.01f) {
					Touch touchEnd = m_touchQueue.Last;
					
					m_totalDeltaPosition = touchEnd.position - m_touchQueue.First.position;
					m_velocityVector = m_totalDeltaPosition / m_totalDeltaTime;
					m_velocityVector.y *= -1;
				}  else {
					m_totalDeltaPosition = Vector2.zero;
					m_totalDeltaTime = 0;
					m_velocityVector = Vector2.zero;
				}
				
				int id = 1;
				foreach(GestureRecognitor recognitor in recognitors) {
					if(recognitor.validateGesture()) {
						m_gestureId = id;
						break;
					}
					id++;
				}
				
				if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
					// Recognition runs before clearing, so the final frame can still produce a
					// gesture.
					m_touchQueue.Clear();
				}
			}
		}
	}
}
