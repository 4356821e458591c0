/*
 * Turns a sequence of raw 2D points into a normalized shape descriptor. End resamples the path to
 * a fixed number of points spaced evenly along its length, centres them on their centroid, rotates
 * them so the first point lies on the positive x axis, and scales them so the larger half-extent
 * is 1. CompareWith then scores two such strokes by mean squared point distance, and the raw
 * bounds give the on-screen rectangle. AddPoint must be called for every point before End.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MobileInputRuntime
{
	[System.Serializable]
	public class Stroke
	{
		public Vector2[] resampledPoints;
		public List<Vector2> rawPointsList = new List<Vector2>( 100 );
		/// <summary>
		/// Length of each segment between consecutive raw points; entry i joins point i to point
		/// i+1.
		/// </summary>
		private List<float> lengths = new List<float>( 100 );
		private float[] times;
		private float totalLength = 0;
		private Vector2 lastAddedPoint;

		public Vector2 centroid = Vector2.zero;		// This centroid must be relative to 0, 1, because we will calculate the multi stroke centroid difference in shape recognition.
		public Vector2 direction = Vector2.zero;
		public float compileAngle;					// In radian
		public Vector2 scale = Vector2.zero;

		public float maxScale;
		public Vector2 min;
		public Vector2 max;


		public void AddPoint( Vector2 point )
		{
			rawPointsList.Add( point );
			if( rawPointsList.Count > 1 )
			{
				Vector2 diff = point - lastAddedPoint;
				float tempLength = diff.magnitude;
				lengths.Add( tempLength );
				totalLength += tempLength;
			}
			lastAddedPoint = point;
		}


		public void End( int resolution )
		{
			// With fewer than two points nothing is computed, and resampledPoints stays unset.
			if( rawPointsList.Count < 2 )
				return;

			// 1. Sample the points at equal distances
			// 2. Find centroid
			ResamplePointsAndFindCentroid( resolution );

			// 1. Rotate the points to compare regardless of rotation
			// 2. Calculate the scale
			RotatePointsAndCalculateScale();

			// Scale the points so that the bounding box is square
			ScalePoints();

			CalculateRealMinMax();
		}


		private void ResamplePointsAndFindCentroid( int resolution )
		{
			int pointCount = rawPointsList.Count;

			// times holds each raw point's fraction of the total path length: segments of length 3
			// and 1 give 0, 0.75 and 1.
			times = new float[pointCount];
			times[0] = 0f;
			float tempTotalLength = 0f;
			for( int i = 0; i < pointCount - 1; i++ )
			{
				tempTotalLength += lengths[i];
				times[i + 1] = tempTotalLength / totalLength;
			}
			times[pointCount - 1] = 1f;

			resampledPoints = new Vector2[resolution];
			resampledPoints[0] = rawPointsList[0];
			
			float stepMultiplier = 1.0f / ( resolution - 1 );
			float currentStep = 0f;
			int timeIndex = 0;
			
			Vector2 pointSum = resampledPoints[0];
			for( int i = 1; i < resolution; i++ )
			{
				currentStep += stepMultiplier;

				// Advances to the first raw point whose fraction reaches the current step, then
				// interpolates on the segment before it. With the times above and resolution 5,
				// the step 0.25 lies on the first segment at 0.25 / 0.75, one third of the way
				// along.
				while( currentStep > times[timeIndex] )
				{
					timeIndex++;
					if( timeIndex >= pointCount )
					{
						timeIndex = pointCount - 1;
						break;
					}
				}

				float timePeriod = times[timeIndex] - times[timeIndex - 1];
				float lerp = ( currentStep - times[timeIndex - 1] ) / timePeriod;

				Vector2 newPoint = Vector2.Lerp( rawPointsList[timeIndex - 1], rawPointsList[timeIndex], lerp );
				pointSum += newPoint;
				resampledPoints[i] = newPoint;
			
			}

			centroid = pointSum / resolution;

			// Find resampled points relative to 0, 0
			for( int i = 0; i < resolution; i++ )
				resampledPoints[i] -= centroid;
		}


		private void RotatePointsAndCalculateScale()
		{
			direction = resampledPoints[0].normalized;

			// compileAngle is the angle from the x axis to the first point as seen from the
			// centroid; rotating by its negative cancels the drawn orientation.
			compileAngle = MobileInputUtils.SignedAngleRad( Vector2.right, direction );

			float sinTemp = Mathf.Sin( -compileAngle );
			float cosTemp = Mathf.Cos( -compileAngle );

			int count = resampledPoints.Length;

			// Starting at -1 lets the first absolute value replace these.
			float maxX = -1f;
			float maxY = -1f;

			for( int i = 0; i < count; i++ )
			{
				Vector2 temp = resampledPoints[i];

				float x = temp.x * cosTemp - temp.y * sinTemp;
				temp.y = temp.x * sinTemp + temp.y * cosTemp;
				temp.x = x;

				if( Mathf.Abs( temp.x ) > maxX )
					maxX = Mathf.Abs( temp.x );
				if( Mathf.Abs( temp.y ) > maxY )
					maxY = Mathf.Abs( temp.y );

				scale = new Vector2( maxX, maxY );

				resampledPoints[i] = temp;
			}
			maxScale = Mathf.Max( maxX, maxY );
		}


		private void ScalePoints()
		{
			int count = resampledPoints.Length;

			// Dividing by the larger half-extent keeps the aspect ratio: half-extents of 2 and 4
			// give a multiplier of 0.25, with coordinates within -1 to 1.
			float multiplier = 1f / scale.y;

			if( scale.x > scale.y )
			{
				multiplier = 1f / scale.x;
			}

			for( int i = 0; i < count; i++ )
			{
				Vector2 temp = resampledPoints[i];
				temp.x *= multiplier;
				temp.y *= multiplier;
				resampledPoints[i] = temp;
			}
		}


		public float CompareWith( Stroke stroke )
		{
			// The loop uses this stroke's point count, so the other stroke must have at least as
			// many resampled points.
			int count = resampledPoints.Length;

			float totalDistance = 0f;
			for( int i = 0; i < count; i++ )
				totalDistance += ( resampledPoints[i] - stroke.resampledPoints[i] ).sqrMagnitude;

			totalDistance = totalDistance / count;

			// Sometimes, result can be even less than 0.01, so always amplify it to get a clear minimum
			totalDistance *= 15;
			
			return totalDistance;
		}


		public List<Vector2> Get2DPoints()
		{
			List<Vector2> points = new List<Vector2>();

			if( resampledPoints == null )
				return points;

			for( int i = 0; i < resampledPoints.Length; i++ )
			{
				// Maps normalized coordinates from -1..1 onto 0..235, with y flipped.
				Vector2 p = new Vector2( ( resampledPoints[i].x + 1 ) * 117.5f, ( resampledPoints[i].y + 1 ) * 117.5f );
				p.y = 235f - p.y;
				points.Add( p );
			}

			return points;
		}


		public void CalculateRealMinMax()
		{
			int count = rawPointsList.Count;

			// min and max are Rect bounds to crop the touch area on input texture, this way we can get the shape dimension on input texture
			min = Vector2.one * 999999f;
			max = Vector2.one * -999999f;
			for( int i = 0; i < count; i++ )
			{
				Vector2 point = rawPointsList[i];
				if( point.x < min.x )
					min.x = point.x;
				if( point.x > max.x )
					max.x = point.x;

				if( point.y < min.y )
					min.y = point.y;
				if( point.y > max.y )
					max.y = point.y;
			}
		}


		public Rect GetBoundingRect()
		{
			return new Rect( min.x, min.y, max.x - min.x, max.y - min.y );
		}
	}
}
