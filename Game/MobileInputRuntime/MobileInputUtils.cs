using System;
using System.Collections.Generic;
using UnityEngine;
using MobileInputRuntime;

namespace MobileInputRuntime
{
	/// <summary>
	/// A length in a unit; pixels converts it now, fastPixels keeps the value FillFastPixels took.
	/// </summary>
	[Serializable]
	public class Length
	{
		public LengthUnit unit;
		public float value;
		[NonSerialized]
		public float fastPixels;

		public Length( LengthUnit unit, float value, bool ignoreWarnings = false )
		{
			this.unit = unit;
			this.value = value;
			// Relative units are fractions of the screen, so a value outside 0..1 is likely a slip.
			if( !ignoreWarnings && ( unit == LengthUnit.RelativeToScreenHeight || unit == LengthUnit.RelativeToScreenWidth ) && ( value < 0f || value > 1f ) )
				Debug.LogWarning( "Length " + value + " " + unit + " is outside 0..1." );
		}

		public float pixels
		{
			get
			{
				switch( unit )
				{
					case LengthUnit.Inches: return value * MobileInput.inchesToPixels;
					case LengthUnit.Centimeters: return value / 2.54f * MobileInput.inchesToPixels;
					case LengthUnit.RelativeToScreenHeight: return value * Screen.height;
					case LengthUnit.RelativeToScreenWidth: return value * Screen.width;
					default: return value;
				}
			}
		}

		/// <summary>
		/// The length in world units of the main camera's orthographic view.
		/// </summary>
		public float worldUnit2D
		{
			get { return pixels * 2f * Camera.main.orthographicSize / Screen.height; }
		}

		public void FillFastPixels()
		{
			fastPixels = pixels;
		}
	}

	/// <summary>
	/// Keeps the last size items added; Get(0) is the oldest.
	/// </summary>
	public class FixedSizedBuffer<T>
	{
		T[] items;
		int start, count;

		public FixedSizedBuffer( int size )
		{
			items = new T[size];
		}

		public int Count { get { return count; } }

		public void Add( T item )
		{
			items[( start + count ) % items.Length] = item;
			if( count < items.Length )
				count++;
			else
				start = ( start + 1 ) % items.Length;
		}

		public T Get( int index )
		{
			return items[( start + index ) % items.Length];
		}

		public void Clear()
		{
			start = count = 0;
		}
	}

	/// <summary>
	/// Completes duration seconds after it is set, on MobileInput's real or game clock; a negative
	/// duration is complete at once.
	/// </summary>
	public class SimpleTimer
	{
		float endTime;
		bool isRealtime;

		public SimpleTimer( float duration, bool isRealtime = true )
		{
			SetTimer( duration, isRealtime );
		}

		float now { get { return isRealtime ? MobileInput.realtimeSinceStartup : MobileInput.gametimeSinceStartup; } }

		public void SetTimer( float duration, bool isRealtime = true )
		{
			this.isRealtime = isRealtime;
			endTime = now + duration;
		}

		public bool IsCompleted { get { return now >= endTime; } }
	}

	/// <summary>
	/// A rect shared by reference, so conditions see it move.
	/// </summary>
	public class ReferenceRect
	{
		public Rect rect;
	}

	public class CircleArea
	{
		public Vector2 center;
		public float radius;

		public CircleArea( Vector2 center, float radius )
		{
			this.center = center;
			this.radius = radius;
		}

		public bool Contains( Vector2 point )
		{
			return ( point - center ).sqrMagnitude <= radius * radius;
		}
	}

	public static class MobileInputUtils
	{
		public static int GetGestureRecognizerOrder( Type type )
		{
			object[] orders = type.GetCustomAttributes( typeof( GestureOrderAttribute ), true );
			return orders.Length > 0 ? ( (GestureOrderAttribute) orders[0] ).order : GestureOrder.Default;
		}

		public static Vector2 ToVec2XY( this Vector3 v )
		{
			return new Vector2( v.x, v.y );
		}

		public static Vector2 GetTouchesCentroid()
		{
			Vector2 sum = Vector2.zero;
			for( int i = 0; i < MobileInput.touchCount; i++ )
				sum += MobileInput.touches[i].position;
			return sum / MobileInput.touchCount;
		}

		/// <summary>
		/// Angle from one direction to the other, counterclockwise positive, in -180..180 degrees.
		/// </summary>
		public static float SignedAngle( Vector2 from, Vector2 to )
		{
			return SignedAngleRad( from, to ) * Mathf.Rad2Deg;
		}

		public static float SignedAngleRad( Vector2 from, Vector2 to )
		{
			return Mathf.Atan2( from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y );
		}

		public static float GetNormalizedAngleDegree( float angle )
		{
			angle %= 360f;
			if( angle > 180f )
				angle -= 360f;
			else if( angle <= -180f )
				angle += 360f;
			return angle;
		}

		public static Vector2 Rotate( Vector2 v, float degree )
		{
			float rad = degree * Mathf.Deg2Rad, sin = Mathf.Sin( rad ), cos = Mathf.Cos( rad );
			return new Vector2( v.x * cos - v.y * sin, v.x * sin + v.y * cos );
		}

		/// <summary>
		/// Every list taking one item from each list, in order.
		/// </summary>
		public static List<List<T>> Combinations<T>( List<List<T>> lists )
		{
			List<List<T>> result = new List<List<T>> { new List<T>() };
			foreach( List<T> options in lists )
			{
				List<List<T>> next = new List<List<T>>();
				foreach( List<T> prefix in result )
					foreach( T option in options )
						next.Add( new List<T>( prefix ) { option } );
				result = next;
			}
			return result;
		}

		/// <summary>
		/// Every ordering of k distinct indices out of 1..n, each index signed + or -.
		/// </summary>
		public static List<List<int>> PermutationsWithNegative( int n, int k )
		{
			List<List<int>> result = new List<List<int>> { new List<int>() };
			for( int step = 0; step < k; step++ )
			{
				List<List<int>> next = new List<List<int>>();
				foreach( List<int> prefix in result )
					for( int index = 1; index <= n; index++ )
						if( !prefix.Contains( index ) && !prefix.Contains( -index ) )
						{
							next.Add( new List<int>( prefix ) { index } );
							next.Add( new List<int>( prefix ) { -index } );
						}
				result = next;
			}
			return result;
		}

		public static void AddElement<T>( ref T[] array, T element )
		{
			Array.Resize( ref array, array.Length + 1 );
			array[array.Length - 1] = element;
		}
	}
}

namespace MobileInputExtensions
{
	public static class MobileInputExtensionMethods
	{
		public static Vector2 Abs( this Vector2 v )
		{
			return new Vector2( Mathf.Abs( v.x ), Mathf.Abs( v.y ) );
		}

		public static Vector3 Abs( this Vector3 v )
		{
			return new Vector3( Mathf.Abs( v.x ), Mathf.Abs( v.y ), Mathf.Abs( v.z ) );
		}

		public static SimplifiedDirection GetSimplifiedDirection8( this Vector2 v )
		{
			return TouchingRecognizer.GetSimplifiedDirection8( v );
		}

		public static SimplifiedDirection GetSimplifiedDirection4( this Vector2 v )
		{
			if( Mathf.Abs( v.x ) > Mathf.Abs( v.y ) )
				return v.x > 0f ? SimplifiedDirection.Right : SimplifiedDirection.Left;
			return v.y > 0f ? SimplifiedDirection.Up : SimplifiedDirection.Down;
		}

		/// <summary>
		/// A value in 0..1 is a fraction of the screen, anything else is pixels.
		/// </summary>
		public static bool IsRelativeValue( this float value )
		{
			return value >= 0f && value <= 1f;
		}

		/// <summary>
		/// GUI rects grow down from the top, input rects up from the bottom.
		/// </summary>
		public static Rect ToGUIRect( this Rect r )
		{
			return new Rect( r.x, Screen.height - r.y - r.height, r.width, r.height );
		}

		public static Rect ToInputRect( this Rect r )
		{
			return ToGUIRect( r );
		}
	}
}
