// Stand-in for the WhiteCat path tool (WhiteCat.Path): a line through the path object's children, in their order, closed when circular.
using System.Collections.Generic;
using UnityEngine;

namespace WhiteCat {

	public class Path : MonoBehaviour {

		public bool isCircular;

		public float pathTotalLength {
			get {
				List<Vector3> points = Points();
				float length = 0f;
				for(int i = 1; i < points.Count; i++)
					length += Vector3.Distance(points[i - 1], points[i]);
				return length;
			}
		}

		// The point at distance location along the path, and the direction of travel there.
		internal Vector3 GetPoint(float location, out Vector3 direction) {
			List<Vector3> points = Points();
			direction = Vector3.forward;
			Vector3 point = points.Count > 0 ? points[0] : transform.position;
			for(int i = 1; i < points.Count; i++) {
				float segment = Vector3.Distance(points[i - 1], points[i]);
				if(segment <= 0f)
					continue;
				direction = (points[i] - points[i - 1]) / segment;
				point = points[i - 1] + direction * Mathf.Clamp(location, 0f, segment);
				if(location <= segment)
					break;
				location -= segment;
			}
			return point;
		}

		List<Vector3> Points() {
			List<Vector3> points = new List<Vector3>();
			foreach(Transform node in transform)
				points.Add(node.position);
			if(isCircular && points.Count > 1)
				points.Add(points[0]);
			return points;
		}
	}
}
