/*
 * Combines gesture conditions so that a gesture passes only when every part passes. Each node
 * holds exactly two children, and longer lists become nested AndConditions. CheckCondition
 * evaluates condition1 before condition2 and stops at the first false, so in a left-nested chain
 * the earliest-listed condition runs first.
 */
using UnityEngine;
using System;

namespace MobileInputRuntime
{
    [Serializable]
    public class AndCondition : GestureCondition
    {
        GestureCondition condition1;
        GestureCondition condition2;
        
        public AndCondition(GestureCondition condition1, GestureCondition condition2)
        {
            this.condition1 = condition1;
            this.condition2 = condition2;
        }

        /// <summary>
        /// Padding with DefaultCondition(true) keeps both children non-null for short lists, so an
        /// empty list always passes.
        /// </summary>
        public AndCondition(params GestureCondition[] conditions)
        {
            if (conditions.Length == 0)
            {
                condition1 = new DefaultCondition(true);
                condition2 = new DefaultCondition(true);
            }
            else if (conditions.Length == 1)
            {
                condition1 = conditions[0];
                condition2 = new DefaultCondition(true);
            }
            else if (conditions.Length == 2)
            {
                condition1 = conditions[0];
                condition2 = conditions[1];
            }
            else
            {
                // Example with [a, b, c, d]: d becomes condition2, and [a, b, c] is folded by
                // CreateAndCondition into And(And(a, b), c).
                GestureCondition lastCondition = conditions[conditions.Length - 1];

                // Array.Resize builds a new, shorter array and rebinds only the local reference,
                // so the caller's array keeps all its elements.
                Array.Resize(ref conditions, conditions.Length - 1);

                condition1 = CreateAndCondition(conditions);
                condition2 = lastCondition;
            }
        }
        
        /// <summary>
        /// Reached only with two or more elements. Each step peels off the last element until two
        /// remain, building the chain from the left.
        /// </summary>
        AndCondition CreateAndCondition(GestureCondition[] conditions)
        {
            if (conditions.Length == 2)
            {
                return new AndCondition(conditions[0], conditions[1]);
            }
            else
            {
                GestureCondition lastCondition = conditions[conditions.Length - 1];

                Array.Resize(ref conditions, conditions.Length - 1);

                return new AndCondition(CreateAndCondition(conditions), lastCondition);
            }
        }

        public override bool CheckCondition(Gesture gesture)
        {
            return condition1.CheckCondition(gesture) && condition2.CheckCondition(gesture);
        }
    }
}
