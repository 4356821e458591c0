// Engine stand-in: the 2D physics piece the touch-gesture library calls (Collider2D, Physics2D.OverlapCircleAll).
// Plain: a 2D collider is the point at its transform's x and y; no 2D shapes, bodies or simulation.
using System.Linq;

namespace UnityEngine
{
	public partial class Collider2D : Behaviour
	{
	}

	public static partial class Physics2D
	{
		// The enabled 2D colliders of the layers in layerMask within radius of point.
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = ~4) =>
			Object.FindObjectsOfType<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && ((Vector2)c.transform.position - point).sqrMagnitude <= radius * radius).ToArray();
	}
}
