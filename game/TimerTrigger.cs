using UnityEngine;

public class TimerTrigger : MonoBehaviour {

    HudGameTimer hudTimer;

    public static bool isTriggered = false;

    TrackCuttingDetector trackCutDetect;

	void Awake () {
        isTriggered = false;
        hudTimer = GameObject.Find("TimerPanel").GetComponent<HudGameTimer>();

        trackCutDetect = GameObject.Find("_ResetPoints").GetComponent<TrackCuttingDetector>();
	}
	
	void Update () {

        if (trackCutDetect.isTrackCompleted)
        {
            if (collider.enabled == false)
            {
                Debug.Log("Ready for Finish Line");
                collider.enabled = true;
                isTriggered = false;
            }

        }
	
	}


    void OnTriggerEnter(Collider col)
    {
        // Check if it is the correct Layer
        if (col.transform.root.gameObject.layer == 9)
        {
            if (!isTriggered)
            {
                hudTimer.ResetTime(trackCutDetect.trackCut);
                HudGameTimer.isTimeTickin = true;
                collider.enabled = false;
                isTriggered = true;

                trackCutDetect.ResetAllTriggers();
               
            }

        }


    }

}
