/*
 * Stores a template drawn as points and compiles it into a forward Stroke and a reversed
 * inverseStroke at a given resolution.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

namespace MobileInputRuntime
{
	[Serializable]
	public class StrokeTemplate
	{
		private float totalLength = 0;
		public int pointCount;

		public List<Vector2> points = new List<Vector2>();
		public Stroke stroke;
		public Stroke inverseStroke;

		public bool uniDirectional = true;


		public float plotScale = 20f;


		public List<Vector2> get2D( float[] arr )
		{
			List<Vector2> points = new List<Vector2>();
			
			float xVal = 0f;
			const float padding = 2.5f;
			foreach( float val in arr )
			{
				// Plots the array values as a line graph: x advances by 2.5 per value, and y is
				// the value times plotScale, offset by 117.
				points.Add (new Vector2( xVal, ( ( val * plotScale ) + 117 ) ) );
				xVal += padding;
			}
			return points;
		}
		
		public void compileStroke( int resolution )
		{
			pointCount = points.Count;

			// Calculate stroke
			stroke = new Stroke();
			for( int i = 0; i < pointCount; i++ )
			{
				Vector2 p = points[i];
				// y is mirrored within a height of 235 units before each point is added, in both
				// directions.
				p.y = 235f - p.y;
				stroke.AddPoint( p );
			}
			stroke.End( resolution );

			// Calculate inverse stroke
			inverseStroke = new Stroke();
			for( int i = pointCount - 1; i >= 0; i-- )
			{
				Vector2 p = points[i];
				p.y = 235f - p.y;
				inverseStroke.AddPoint( p );
			}
			inverseStroke.End( resolution );
		}
	}
}
