/*
 * Base class for gesture filters. Subclasses answer CheckCondition for a gesture, and the &, | and
 * ! operators build And, Or and Not nodes, so an expression such as a & !b forms a tree that is
 * evaluated on every check.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    [System.Serializable]
    public abstract class GestureCondition
    {
        public abstract bool CheckCondition(Gesture gesture);

		#region Default Operators
		public static GestureCondition operator &(GestureCondition condition1, GestureCondition condition2)
		{
			return new AndCondition(condition1, condition2);
		}

		public static GestureCondition operator |(GestureCondition condition1, GestureCondition condition2)
		{
			return new OrCondition(condition1, condition2);
		}

		public static GestureCondition operator !(GestureCondition condition)
		{
			return new NotCondition(condition);
		}
		#endregion Default Operators
    }
}
