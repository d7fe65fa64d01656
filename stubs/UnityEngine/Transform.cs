// Stand-in for the Unity engine (UnityEngine): Transform, the object hierarchy with local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform up_;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return up_ == null ? lp : up_.TransformPoint(lp); }
			set { lp = up_ == null ? value : up_.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return up_ == null ? lr : up_.rotation * lr; }
			set { lr = up_ == null ? value : Quaternion.Inverse(up_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return up_ == null ? ls : Vector3.Scale(up_.lossyScale, ls); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public Transform parent { get { return up_; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == up_) return;
			bool was = gameObject.activeInHierarchy;
			Vector3 wp = position, sc = lossyScale;
			Quaternion wr = rotation;
			if (up_ != null) up_.children.Remove(this);
			up_ = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(ps.x == 0 ? sc.x : sc.x / ps.x, ps.y == 0 ? sc.y : sc.y / ps.y, ps.z == 0 ? sc.z : sc.z / ps.z);
			}
			Host.ActivityChanged(gameObject, was);
		}

		public Transform root { get { return up_ == null ? this : up_.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index outside 0 to childCount - 1 throws the List's ArgumentOutOfRangeException here.
		/// Unity throws a UnityException for a child out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		// A child by name or relative path "A/B", inactive ones included (as Unity's Transform.Find).
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		/// <summary>
		/// Enumerates a copy of the children taken when the loop starts, so children added or
		/// removed during a foreach are not seen. Unity's enumerator reads the live children as it
		/// goes.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
