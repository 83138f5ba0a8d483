// Stand-in for Unity's engine (UnityEngine): colliders, rigidbody and ray casts, only what the game
// and the example host call. Not Unity's physics: every collider is the box of its object's
// position and localScale, and nothing moves by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Size { get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }

		internal static bool Overlaps(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
		{
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		// Distance along the ray to the box, or -1 when missed or when the ray starts inside it.
		internal float Cast(Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 p = transform.position, h = Size / 2;
			float[] lo = { p.x - h.x, p.y - h.y, p.z - h.z }, hi = { p.x + h.x, p.y + h.y, p.z + h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float drag;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		internal float distance;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return RaycastAll(ray, float.PositiveInfinity);
		}

		static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Player.Colliders())
			{
				float t = c.Cast(ray);
				if (t >= 0 && t <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			RaycastHit[] hits = RaycastAll(new Ray(origin, direction), maxDistance);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
	}
}
