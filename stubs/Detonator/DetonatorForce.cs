// Stand-in for the Detonator explosion kit's force part (DetonatorForce): the size and reach of the blast; no force is applied here.
using UnityEngine;

public class DetonatorForce : MonoBehaviour {

	public float size;
	public float radius;
}
