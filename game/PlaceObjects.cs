using UnityEngine;


[AddComponentMenu("Scripts")]
public class PlaceObjects : MonoBehaviour {

    public GameObject objParent;

    public GameObject objPrefab;

    public GameObject refParent;

    public string objPrefix ="Box_Yellow_";

}
