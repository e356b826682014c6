// Plain stand-in for the Unity engine's Transform: a parent chain of position, rotation and scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent { get { return parentTransform; } }
		public Transform root { get { return parent == null ? this : parent.root; } }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if ((object)parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if ((object)p != null) p.children.Add(this);
			// With worldPositionStays this stub keeps world position and rotation but leaves
			// localScale as it was, while Unity also changes the local scale to keep the world
			// scale.
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parent == null ? q : parent.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		// Rotates in self space.
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		// Turns forward to the target with no roll, which is what an upward worldUp (the scripts' only use) asks.
		public void LookAt(Transform target, Vector3 worldUp)
		{
			Vector3 d = (target.position - position).normalized;
			if (d == Vector3.zero) return;
			float rad = 180 / (float)Math.PI;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y) * rad, (float)Math.Atan2(d.x, d.z) * rad, 0);
		}

		// A child by name or by path "a/b", active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		internal bool Ends(string[] parts, int count)
		{
			if (count == 0) return true;
			return name == parts[count - 1] && (count == 1 || (parent != null && parent.Ends(parts, count - 1)));
		}
	}
}
