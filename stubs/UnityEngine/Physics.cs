// Engine stand-in: the physics types' data (Collider, Rigidbody). The plain simulation that moves them lives in
// PhysicsStep.cs, where the parts that need it add it.
namespace UnityEngine
{
	public partial class PhysicMaterial : Object
	{
		public float bounciness;
	}

	public partial class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody => GetComponentInParentRigidbody();
		Rigidbody GetComponentInParentRigidbody() { for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
	}

	public enum ForceMode { Force = 0, Acceleration = 5, VelocityChange = 2 }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic, freezeRotation;
	}
}
