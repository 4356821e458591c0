/*
 * Passes a gesture when its position lies inside a fixed Rect, compared directly with no
 * coordinate conversion.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
	[Serializable]
	public class RectAreaCondition : GestureCondition
	{
		Rect rect;

		public RectAreaCondition()
		{
		}

		public RectAreaCondition(Rect rect)
		{
			this.rect = rect;
		}

		public override bool CheckCondition(Gesture gesture)
		{
			return rect.Contains(gesture.position);
		}
	}
}
