// Stand-in for the WhiteCat path follower (WhiteCat.PathDriver): the object sits at location along its path, facing the way it travels.
using UnityEngine;

namespace WhiteCat {

	public class PathDriver : MonoBehaviour {

		public Path path;
		public bool reverseForward;

		float _location;

		// Kept between 0 and the path's length on an open path, wrapped round on a circular one.
		public float location {
			get { return _location; }
			set {
				float length = path.pathTotalLength;
				if(path.isCircular && length > 0f)
					_location = (value % length + length) % length;
				else
					_location = Mathf.Clamp(value, 0f, length);

				Vector3 direction;
				transform.position = path.GetPoint(_location, out direction);
				if(reverseForward)
					direction = -direction;
				transform.rotation = Quaternion.LookRotation(direction);
			}
		}
	}
}
