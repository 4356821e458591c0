/*
 * ScriptableObject asset that holds an array of Shape definitions.
 */
using UnityEngine;

namespace MobileInputRuntime
{
    public class ShapeSet : ScriptableObject
    {
        public Shape[] shapes;
    }
}
