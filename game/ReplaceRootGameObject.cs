using UnityEngine;

[AddComponentMenu("Scripts")]
public class ReplaceRootGameObject : MonoBehaviour {

    public GameObject prefabReplacement;

    public string objectToBeReplaced = "MainPlayer";
}
