// Plain stand-in for the Unity engine's physics: ray casts against box colliders, and a Rigidbody with no simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// Distance along a unit direction to where the ray enters the box; a ray that starts inside does not hit it.
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(origin) - center;
			Vector3 d = transform.InverseTransformPoint(origin + direction) - center - o;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] / 2;
				if (Math.Abs(d[i]) < 1e-7f)
				{
					if (o[i] < -half || o[i] > half) exit = float.NegativeInfinity;
					continue;
				}
				float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			distance = enter;
			return enter <= exit && enter > 0;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>())
			{
				float t;
				if (c.enabled && c.Cast(origin, d, out t) && t <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		// The nearest hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, maxDistance);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}
	}
}
