using UnityEngine;

[AddComponentMenu("Scripts")]
 public class RandomizeObjScale : MonoBehaviour
{
      public string objectToBeRescaled = "Pine_dObject";
      public Vector3 MinScale = new Vector3(10,10,16);
      public Vector3 MaxScale = new Vector3(15,15,25);
}
