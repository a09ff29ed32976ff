// Stand-in for Unity (UnityEngine): plain physics. Every collider is an axis-aligned box from its
// object's position and scale; the frame loop (Host) sends the trigger and collision messages.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool live { get { return enabled && !Dead && gameObject.activeInHierarchy; } }
		internal Vector3 min { get { return transform.position - Half(); } }
		internal Vector3 max { get { return transform.position + Half(); } }
		/// <summary>
		/// Bounds come only from the transform's position and absolute lossy scale, so rotation and
		/// BoxCollider.center play no part, unlike Unity, which places the box from its center and
		/// size in the object's local space.
		/// </summary>
		Vector3 Half() { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }

		internal bool Overlaps(Collider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		/// <summary>Distance along the ray to the box, or -1; a ray that starts inside misses it.</summary>
		internal float Cast(Vector3 o, Vector3 d)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 a = min, b = max;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { a.x, a.y, a.z }, hi = { b.x, b.y, b.z };
			for (int i = 0; i < 3; i++)
			{
				if (ds[i] == 0) { if (os[i] < lo[i] || os[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
	}

	public sealed class SphereCollider : Collider { }
	public sealed class CapsuleCollider : Collider { }

	public sealed class WheelCollider : Collider
	{
		public float brakeTorque;
	}

	public sealed class Rigidbody : Component
	{
		public float mass = 1, drag;
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>A push away from the point, fading to nothing at the radius, over one physics step.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier, away = transform.position - from;
			float dist = away.magnitude;
			if (dist > explosionRadius) return;
			// Velocity changes here even on a kinematic body, while Unity applies no force to one.
			velocity += away.normalized * (explosionForce * (1 - dist / explosionRadius) / mass * Time.fixedDeltaTime);
		}
	}

	public sealed class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		/// <summary>
		/// Always false in this stub, unlike Unity, where a hit that found a collider converts to
		/// true.
		/// </summary>
		public static implicit operator bool(RaycastHit2D hit) { return false; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }

		/// <summary>The nearest collider on the ray, triggers included, within maxDistance and the layer mask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (Collider c in Host.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Cast(origin, d);
				if (t >= 0 && t <= maxDistance && t < hit.distance) hit = new RaycastHit { point = origin + d * t, distance = t, collider = c };
			}
			return hit.collider != null;
		}
	}

	/// <summary>The scenes have no 2D colliders, so nothing is ever hit.</summary>
	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
	}
}
