// Stand-in for the Detonator explosion kit's force part (DetonatorForce): the size and reach of the blast; no force is applied here.
using UnityEngine;

public class DetonatorForce : MonoBehaviour {

	public float size = 10f;
	public float radius = 10f;
}
