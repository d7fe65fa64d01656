using UnityEngine;

public class ResetPointManager : MonoBehaviour {

    public static Transform resetTransform = null;

    public static Quaternion carRotation;

    public static bool isReset = false;

    public bool isTriggered = false;

    TrackCuttingDetector trackDetector;

	void Awake () {
        renderer.enabled = false;
        trackDetector = GameObject.Find("_ResetPoints").GetComponent<TrackCuttingDetector>();
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {

        // Check if it is the correct Layer
        if (collider.transform.root.gameObject.layer == 9 
                && collider.name.Equals("MainBody"))
        {
            if (trackDetector != null)
            {
                Vector3 playerCarPos = collider.transform.root.gameObject.transform.position;

                Vector3 toCarPos = playerCarPos - transform.position;
                Vector3 resetDirect = transform.forward;
                float angle = Vector3.Angle(toCarPos, resetDirect);
                if (angle < 50f)
                {
                    trackDetector.SetWrongWay();
                    return;

                }

            } else
            {
                isTriggered = false;
            }

            if (!isTriggered && !isReset)
            {
              
                isTriggered = true;

                resetTransform = transform;

                carRotation = collider.transform.root.gameObject.transform.rotation;


                if (trackDetector != null)
                    trackDetector.CheckTriggers(this);
            }


        }
    }


    void OnTriggerExit(Collider collider)
    {
        isReset = false;  
    }



}
