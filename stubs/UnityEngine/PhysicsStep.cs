// Engine stand-in: plain physics. Each fixed step, rigidbodies take their forces, gravity and drag and move by
// their velocity; sphere, box and mesh colliders (as a unit box scaled by the transform) that overlap give
// OnTriggerEnter or OnCollisionEnter/Stay, and a solid contact bounces and pushes out the body. Physics.Raycast
// hits the same shapes (triggers too). No joints, no meshes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class SphereCollider : Collider { public float radius = 0.5f; }
	public partial class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public partial class MeshCollider : Collider { public bool convex; }

	public partial class Collider
	{
		// The world shape: a sphere (radius > 0) or a box turned by rotation with half sizes extents.
		internal Vector3 wCenter, extents;
		internal Quaternion wRotation;
		internal float wRadius;
		internal void Shape()
		{
			Transform t = transform;
			Vector3 s = t.lossyScale, a = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			float m = Math.Max(a.x, Math.Max(a.y, a.z));
			wRotation = t.rotation; wRadius = 0;
			switch (this)
			{
				case SphereCollider c: wCenter = t.position; wRadius = c.radius * m; break;
				case BoxCollider c: wCenter = t.TransformPoint(c.center); extents = Vector3.Scale(c.size, a) * 0.5f; break;
				default: wCenter = t.position; extents = a * 0.5f; break;
			}
		}
		// The world box around the shape.
		public Bounds bounds
		{
			get
			{
				Shape();
				if (wRadius > 0) return new Bounds(wCenter, Vector3.one * wRadius * 2);
				Vector3 e = Vector3.zero;
				foreach (Vector3 axis in new[] { Vector3.right, Vector3.up, Vector3.forward })
				{
					Vector3 d = wRotation * axis * Vector3.Dot(extents, axis);
					e += new Vector3(Math.Abs(d.x), Math.Abs(d.y), Math.Abs(d.z));
				}
				return new Bounds(wCenter, e * 2);
			}
		}
		// The point of the shape nearest p (p itself when inside).
		internal Vector3 Closest(Vector3 p)
		{
			if (wRadius > 0) { Vector3 d = p - wCenter; return d.magnitude <= wRadius ? p : wCenter + d.normalized * wRadius; }
			Vector3 l = Quaternion.Inverse(wRotation) * (p - wCenter);
			return wCenter + wRotation * new Vector3(Mathf.Clamp(l.x, -extents.x, extents.x), Mathf.Clamp(l.y, -extents.y, extents.y), Mathf.Clamp(l.z, -extents.z, extents.z));
		}
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			Shape();
			float t; Vector3 n;
			if (wRadius > 0)
			{
				Vector3 oc = ray.origin - wCenter;
				float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - wRadius * wRadius, disc = b * b - c;
				if (c <= 0 || disc < 0 || (t = -b - Mathf.Sqrt(disc)) < 0) return false;
				n = (ray.GetPoint(t) - wCenter).normalized;
			}
			else
			{
				Quaternion inv = Quaternion.Inverse(wRotation);
				Vector3 o = inv * (ray.origin - wCenter), d = inv * ray.direction, ln = Vector3.zero;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > extents[i]) return false; continue; }
					float t1 = (-extents[i] - o[i]) / d[i], t2 = (extents[i] - o[i]) / d[i];
					if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); ln = Vector3.zero; ln[i] = -Math.Sign(d[i]); }
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || near < 0) return false;
				t = near; n = wRotation * ln;
			}
			if (t > distance) return false;
			hit = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = this };
			return true;
		}
	}

	public partial struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
	}

	public partial struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
		public Transform transform => rigidbody != null ? rigidbody.transform : collider?.transform;
	}

	public partial struct ContactPoint { public Vector3 normal; }

	public partial class Collision
	{
		public ContactPoint[] contacts;
		public Collider collider;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}

	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public partial class Rigidbody
	{
		internal Vector3 pendingVelocity;
		public Vector3 position => transform.position;
		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode) =>
			pendingVelocity += mode == ForceMode.Force ? f / mass * Time.fixedDeltaTime : mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : f;
	}

	public static partial class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(ray.origin, ray.direction, out hit, distance, layerMask);
		// The nearest hit on an enabled collider of the layers in layerMask; a shape the ray starts inside is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			if (direction.sqrMagnitude < 1e-12f) return false;
			var ray = new Ray(origin, direction);
			bool any = false;
			foreach (Collider c in EngineHost.Colliders())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit h, distance))
				{ hit = h; distance = h.distance; any = true; }
			return any;
		}
	}

	public static partial class EngineHost
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static partial void ResetHooks() { touching = new HashSet<(Collider, Collider)>(); }

		internal static IEnumerable<Collider> Colliders() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled);

		static partial void PhysicsStep()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
			{
				Vector3 dv = r.pendingVelocity;
				r.pendingVelocity = Vector3.zero;
				if (r.isKinematic) continue;
				foreach (ConstantForce f in r.GetComponents<ConstantForce>())
					if (f.enabled) dv += f.force / r.mass * dt;
				r.velocity = (r.velocity + dv + (r.useGravity ? Physics.gravity * dt : Vector3.zero)) * Math.Max(0, 1 - r.drag * dt);
				r.angularVelocity *= Math.Max(0, 1 - r.angularDrag * dt);
				r.transform.position += r.velocity * dt;
				if (!r.freezeRotation && r.angularVelocity.sqrMagnitude > 0)
					r.transform.rotation = Quaternion.AngleAxis(r.angularVelocity.magnitude * dt * Mathf.Rad2Deg, r.angularVelocity) * r.transform.rotation;
			}
			Collider[] all = Colliders().ToArray();
			foreach (Collider c in all) c.Shape();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool trigger = a.isTrigger || b.isTrigger;
					if (ra == rb || (trigger ? ra == null && rb == null : (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic))) continue;
					if (!Overlap(a, b, out Vector3 normal, out float depth)) continue;
					now.Add((a, b));
					bool enter = !touching.Contains((a, b));
					if (trigger) { if (enter) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); } continue; }
					float bounce = enter ? Math.Max(Bounciness(a), Bounciness(b)) : 0;
					float into = Vector3.Dot((ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero), normal);
					Bounce(ra, rb, normal, depth, bounce, into); Bounce(rb, ra, -normal, depth, bounce, into);
					string m = enter ? "OnCollisionEnter" : "OnCollisionStay";
					Tell(a, m, new Collision { collider = b, contacts = new[] { new ContactPoint { normal = normal } } });
					Tell(b, m, new Collision { collider = a, contacts = new[] { new ContactPoint { normal = -normal } } });
				}
			touching = now;
		}

		// The message to the collider's object and, when another, its rigidbody's object.
		static void Tell(Collider c, string message, object arg)
		{
			var to = new List<GameObject> { c.gameObject };
			Rigidbody r = c.attachedRigidbody;
			if (r != null && r.gameObject != c.gameObject) to.Add(r.gameObject);
			foreach (GameObject g in to)
				foreach (Component m in g.GetComponents<MonoBehaviour>())
					if (((Behaviour)m).enabled) Send(m, message, arg);
		}

		// A solid contact: the speed at which the two bodies close (into, along n from b toward a) is reflected,
		// scaled by the bounciness (the larger of the two, on the first step of the contact; none while resting), and
		// the body is pushed out; two moving bodies share both halves alike.
		static void Bounce(Rigidbody r, Rigidbody other, Vector3 n, float depth, float bounce, float into)
		{
			if (r == null || r.isKinematic) return;
			float share = other != null && !other.isKinematic ? 0.5f : 1;
			if (into < 0) r.velocity -= share * (1 + bounce) * into * n;
			r.transform.position += n * share * depth;
		}
		static float Bounciness(Collider c) => (c.material ?? c.sharedMaterial)?.bounciness ?? 0;
		// Overlap of two shapes; normal points from b toward a, depth is how far a must move along it to part.
		static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth)
		{
			normal = Vector3.zero; depth = 0;
			if (a.wRadius > 0 || b.wRadius > 0)
			{
				bool flip = a.wRadius <= 0;
				Collider s = flip ? b : a, o = flip ? a : b;
				Vector3 q = o.wRadius > 0 ? o.wCenter : o.Closest(s.wCenter), d = s.wCenter - q;
				float reach = s.wRadius + Math.Max(o.wRadius, 0), dist = d.magnitude;
				if (dist > reach) return false;
				if (dist < 1e-6f && o.wRadius <= 0)
				{
					// The centre is inside the box: out through the nearest face, by the centre's depth and the radius.
					Vector3 l = Quaternion.Inverse(o.wRotation) * (s.wCenter - o.wCenter), f = Vector3.zero;
					int k = 0;
					for (int i = 1; i < 3; i++) if (o.extents[i] - Math.Abs(l[i]) < o.extents[k] - Math.Abs(l[k])) k = i;
					f[k] = l[k] < 0 ? -1 : 1;
					d = o.wRotation * f;
					dist = Math.Abs(l[k]) - o.extents[k];
				}
				if (d.sqrMagnitude < 1e-12f) d = Vector3.up;
				normal = d.normalized * (flip ? -1 : 1);
				depth = reach - dist;
				return true;
			}
			Bounds ba = a.bounds, bb = b.bounds;
			if (!ba.Intersects(bb)) return false;
			depth = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float up = bb.max[i] - ba.min[i], down = ba.max[i] - bb.min[i];
				if (Math.Min(up, down) < depth) { depth = Math.Min(up, down); normal = Vector3.zero; normal[i] = up < down ? 1 : -1; }
			}
			return true;
		}
	}
}
