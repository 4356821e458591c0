/*
 * Draws a gauge background, then a needle rotated around scaledCenter by an angle mapped linearly
 * from value. The value is clamped to minValue..maxValue, and GUI.matrix is saved and restored so
 * only the needle turns.
 */
using UnityEngine;
namespace iGUI
{
	public class iGUIGauge : iGUIElement
	{
		public Texture2D background;
		public Texture2D needle;
		public ScaleMode scaleMode = ScaleMode.ScaleToFit;
		public bool alpha = true;
		public float aspectRatio = 0.0f;
		public float value = 0;
		public float minValue = 0;
		public float maxValue= 100;
		public float minAngle = 0;
		public float maxAngle= 240;
		
		Matrix4x4 bgMatrix;
		float drawValue;
		float angle;
		float angleValueRatio;
		
		public override void onCreate ()
		{
			base.onCreate ();
			
			if(Mathf.Approximately(positionAndSize.x, 0.5f)
				&& Mathf.Approximately(positionAndSize.y, 0.5f)
				&& Mathf.Approximately(positionAndSize.width, 0.5f)
				&& Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
			
			// Default textures are loaded only outside play mode.
			if(!Application.isPlaying)
			{
				background = iGUIRoot.getTexturePsd("Gauge/speedometer");
				needle = iGUIRoot.getTexture("Gauge/needle");
			}
			// These fixed ranges replace whatever the fields held whenever onCreate runs.
			minValue = 0;
			maxValue= 150;
			minAngle = -144;
			maxAngle= 125;
		}
		
		internal override void draw ()
		{
			beforeDraw ();
			
			drawValue = value;
			
			if(value > maxValue)
				drawValue = maxValue;
			if(value < minValue)
				drawValue = minValue;
				
			// With the ranges set in onCreate, value 75 gives a ratio of 269/150 ≈ 1.793 and an
			// angle of 75 × 1.793 − 144 ≈ −9.5 degrees.
			angleValueRatio = (maxAngle - minAngle) / (maxValue - minValue);
			angle = ((drawValue - minValue) * angleValueRatio + minAngle);
			 
			// RotateAroundPivot changes GUI.matrix, so it is saved here and restored after the
			// needle is drawn.
			bgMatrix = GUI.matrix; 
			
			Color newBGColor = backgroundColor;
			newBGColor.a = GUI.color.a;
			
			GUI.color = newBGColor;
			
			if(background != null)
			{
				GUI.DrawTexture(rect, background, scaleMode, alpha, aspectRatio);
			}
			
			GUIUtility.RotateAroundPivot(angle, scaledCenter);  
			
			if(needle != null)
			{
				GUI.DrawTexture(rect, needle, scaleMode, alpha, aspectRatio);
			}
			
			GUI.matrix = bgMatrix; 
			
			GUI.color = newColor;
			
			base.draw ();
		}
	}
}
