// Stand-in for the vehicle physics package's fixed camera (CamFixTo): only switched on and off.
using UnityEngine;

public class CamFixTo : MonoBehaviour {
}
