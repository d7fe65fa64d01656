// Stand-in for the vehicle physics package's follow camera (CamSmoothFollow): its distance, height and velocity option; the camera is not moved.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour {

	public float distance = 5.7f;
	public float height = 2f;
	public bool followVelocity = true;
}
