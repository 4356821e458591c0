using UnityEngine;

namespace MobileInputRuntime
{
	public static class BezierUtils
	{
		public static Vector2 calculateBezierPoint (float t, Vector2 p0, Vector2 tangentOut, Vector2 tangentIn, Vector2 p1)
		{
			// Cubic Bezier in Bernstein form; the handles are used as absolute points, not offsets
			// from the anchors.
			float u = 1 - t;
			float tt = t * t;
			float uu = u * u;
			float uuu = uu * u;
			float ttt = tt * t;
		 
			Vector2 p = uuu * p0; //first term
			p += 3 * uu * t * tangentOut; //second term
			p += 3 * u * tt * tangentIn; //third term
			p += ttt * p1; //fourth term
		 
			return p;
		}


		/// <summary>
		/// Given the two anchor points, calculate a velocity vector that can be used to calculate how much the control handles should stick out of each anchor point.
		/// </summary>
		/// <returns>The tangent.</returns>
		/// <param name="point0">Point0.</param>
		/// <param name="point1">Point1.</param>
		/// <param name="smoothness">Smoothness.</param>
		public static Vector2 getTangent( Vector2 point0, Vector2 point1, float smoothness )
		{
			return getTangent (point0, point1, point0, point1, smoothness);
		}
	 
		public static Vector2 getTangent( Vector2 point0, Vector2 point1, Vector2 point2, float smoothness )
		{
			return getTangent( point0, point1, point1, point2, smoothness);
		}
	 
		public static Vector2 getTangent( Vector2 point0, Vector2 point1, Vector2 point2, Vector2 point3, float smoothness )
		{
			// Averages the two segment vectors. Example: (0,0) to (2,0) and (2,0) to (2,2) give
			// (1,1).
			Vector2 tangent = (point1 - point0 + point3 - point2) * 0.5f;
			float magnitude = tangent.magnitude;
			// The result has length smoothness; identical points make the magnitude zero and give
			// no tangent.
			return magnitude > 0 ? tangent / magnitude * smoothness : Vector2.zero;
		}
	}
}
