/*
 * Draws an analog clock from textures: a face, then hour, minute and second hands, each rotated
 * about the element's scaled center. Time is set once in Awake, from the system clock or from the
 * hidden initial hour, minute and second fields. While playing, each repaint advances it by
 * root.deltaTime times timeScale. Each hand's angle is the current time converted to degrees plus
 * that hand's own offset, either smoothly or in whole steps.
 */
using System;
using UnityEngine;

namespace iGUI
{
	public class iGUIClock : iGUIElement
	{				
		#region Public Fields
		
		public Texture2D background;
		public Texture2D hourHand;
		public Texture2D minuteHand;
		public Texture2D secondHand;
		
		[HideInInspector] public float hourAngleDiff;
		[HideInInspector] public float minuteAngleDiff;
		[HideInInspector] public float secondAngleDiff;
		
		public ScaleMode scaleMode = ScaleMode.ScaleToFit;
		
		public bool alpha = true;
		
		public float aspectRatio = 0.0f;
		
		public float timeScale = 1.0f;
		
		public bool continous = false;
		
		public bool	useSystemTimeAsInitialTime = true;
		
		public TimeSpan time;
		
		[HideInInspector] public int initialHour;
		[HideInInspector] public int initialMinute;
		[HideInInspector] public int initialSecond;
		
		#endregion		
		
		#region Private Fields
		
		private float hourAngle;
		private float minuteAngle;
		private float secondAngle;
		
		private Matrix4x4 bgMatrix;
		
		#endregion

		#region Event methods
		
        public override void onCreate() 
		{
			base.onCreate();
			
			//Reset the size to full if the element is added after template editing
			if (	Mathf.Approximately(positionAndSize.x	, .5f)
				&&	Mathf.Approximately(positionAndSize.y	, .5f)
				&&	Mathf.Approximately(positionAndSize.width	, .5f)
				&&	Mathf.Approximately(positionAndSize.height, .5f))
			{
				this.positionAndSize.width	= 1.0f;
				this.positionAndSize.height = 1.0f;
			}
		
			// Default textures are assigned only outside play mode, so at run time the
			// inspector-set textures are kept.
			if (!Application.isPlaying)
			{
				background	= iGUIRoot.getTexture("Clock/clockface");
				hourHand	= iGUIRoot.getTexture("Clock/hourhand");
				minuteHand	= iGUIRoot.getTexture("Clock/minhand");
				secondHand	= iGUIRoot.getTexture("Clock/sechand");
			}
		}
		
		void Awake() 
		{
			if (useSystemTimeAsInitialTime)
			{
				time = DateTime.Now.TimeOfDay;
			}
			else
			{
				// Example: 1h 2m 3s gives 3000 + 120000 + 3600000 = 3723000 ms.
				time = TimeSpan.FromMilliseconds(
					 initialSecond*1000
					+initialMinute*1000*60
					+initialHour*60*60*1000);
			}
		}
		
		public override void refreshStyle()
		{
			base.refreshStyle();
		}
		
		#endregion
		
		#region Draw methods
		
        internal override void draw() 
        {
			beforeDraw();

			if (Application.isPlaying)
			{
				if (e.type == EventType.Repaint) 
				{
					// Only repaint events advance time, so other event types passing through draw
					// in the same frame add nothing.
					time = time.Add(TimeSpan.FromSeconds(root.deltaTime*timeScale));
				}
			}

			if (continous)
			{
				// Continuous mode uses fractional totals, at 6 degrees per second or minute and 30
				// per hour, so at 1:30 the hour hand sits at 45 degrees plus its offset.
				secondAngle = secondAngleDiff + (float)time.TotalSeconds*6.0f;
				minuteAngle = minuteAngleDiff + (float)time.TotalMinutes*6.0f;
				hourAngle	= hourAngleDiff   + (float)time.TotalHours*30.0f;
			}
			else
			{
				secondAngle = secondAngleDiff + time.Seconds*6;
				minuteAngle = minuteAngleDiff + time.Minutes*6;
				// Stepped mode adds half a degree per minute to the hour hand by integer division,
				// so 3:25 gives 90 + 12 = 102 degrees.
				hourAngle	= hourAngleDiff	  + (time.Hours*30+time.Minutes/2);
			}

			// The matrix is saved so each hand's rotation can be undone before the next texture is
			// drawn; without restoring it, the rotations would stack.
			bgMatrix = GUI.matrix;
			
        	Color tempColor = backgroundColor;
			// Tints with the background color but keeps the current GUI alpha.
			tempColor.a = GUI.color.a;
   			GUI.color = tempColor;

			//Background		
			if (background != null)
			{
				GUI.DrawTexture(rect, background, scaleMode, alpha, aspectRatio);
			}
			
			//HourHand
			if (hourHand != null)
			{				
				GUIUtility.RotateAroundPivot(hourAngle, scaledCenter);		
				GUI.DrawTexture(rect, hourHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			
			//MinuteHand
			if (minuteHand != null)
			{
				GUIUtility.RotateAroundPivot(minuteAngle, scaledCenter);		
				GUI.DrawTexture(rect, minuteHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			
			//SecondHand
			if (secondHand != null)
			{		
				GUIUtility.RotateAroundPivot(secondAngle, scaledCenter);		
				GUI.DrawTexture(rect, secondHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			
			GUI.color = newColor;
			
			base.draw();
        }
		
		#endregion
	}
}
