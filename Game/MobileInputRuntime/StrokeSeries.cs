using System;
using UnityEngine;

namespace MobileInputRuntime
{
	[Serializable]
	public class StrokeSeries
	{
		public Stroke[] strokes;
		[NonSerialized]
		public int recognizedStrokeCount = 0;
		public float totalDistance = 0f;
		/// <summary>
		/// First stroke's angle relative to reference stroke
		/// </summary>
		public float firstStrokeAngle = 0f;
		/// <summary>
		/// Average scales of the strokes are not simply average of each stroke's points. Instead, each stroke's maximum scale is used to calculate the average of all strokes.
		/// </summary>
		public float[] referenceAverageScalesRelativeToFirst = null;
		public Vector2[] referenceCentroidDiffRelativeToFirst = null;
		public Stroke[] recognizedStrokes;
		/// <summary>
		/// MaxValue means no stroke is pending, so the two-second timeout check never triggers.
		/// </summary>
		public float lastRecognizedStrokeRealtime = float.MaxValue;

		public StrokeSeries( Stroke[] strokes )
		{
			this.strokes = strokes;
			recognizedStrokes = new Stroke[strokes.Length];
		}


		public void ResetProgress()
		{
			// Does nothing when no stroke has matched, so totalDistance is not cleared on that
			// path.
			if( recognizedStrokeCount > 0 )
			{
				totalDistance = 0f;
				recognizedStrokeCount = 0;
				lastRecognizedStrokeRealtime = float.MaxValue;
				recognizedStrokes = new Stroke[strokes.Length];
			}
		}


		public Rect GetRecognizedBoundingRect()
		{
			// Loops over every slot, so it is only valid once all strokes are recognized; an empty
			// slot would be null.
			int count = recognizedStrokes.Length;
			Vector2 min = Vector2.one * 999999f;
			Vector2 max = Vector2.one * -999999f;
			
			for( int i = 0; i < count; i++ )
			{
				Stroke stroke = recognizedStrokes[i];

				if( stroke.min.x < min.x )
					min.x = stroke.min.x;
				if( stroke.max.x > max.x )
					max.x = stroke.max.x;
				
				if( stroke.min.y < min.y )
					min.y = stroke.min.y;
				if( stroke.max.y > max.y )
					max.y = stroke.max.y;
			}

			return new Rect( min.x, min.y, max.x - min.x, max.y - min.y );
		}
	}
}
