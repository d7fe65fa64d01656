using UnityEngine;

public class TrackCuttingDetector : MonoBehaviour {


    public ResetPointManager[] restPoints;

    public bool isTrackCompleted = false;


    HudGameTimer hudTimer;

    public bool trackCut = false;

    TextGameNotification notification;

	void Awake () {

        hudTimer = GameObject.Find("TimerPanel").GetComponent<HudGameTimer>();

        notification = GameObject.Find("NotificationText").GetComponent<TextGameNotification>();

        GameDataScript.selectedGameMode = "trackday";

        if (restPoints[0] == null)
            loadTriggers();


	}


    void LateUpdate()
    {
    }


 
    void loadTriggers()
    {
        foreach (Transform cChild in transform)
        {
            int index = int.Parse(cChild.name.Split('t')[2]);
            restPoints[index - 1] = cChild.GetComponent<ResetPointManager>();
        }

    }

    public void CheckTriggers(ResetPointManager resetPointChk)
    {
        if (isTrackCompleted)
            return;

        for (int i = 0; i < restPoints.Length; ++i)
        {
            ResetPointManager reset = restPoints[i];
            if (!reset.isTriggered && !trackCut)
            {
                notification.Notify("cut detected lap will not count", 5f, Color.red);
                hudTimer.SetRedColor();
                trackCut = true;
            }

            if (i == restPoints.Length - 1)
                isTrackCompleted = true;

            if (reset.transform == resetPointChk.transform)
                break;
        }
    }


    public void ResetAllTriggers()
    {
       

        for (int i = 0; i < restPoints.Length; ++i)
        {
            ResetPointManager reset = restPoints[i];
            reset.isTriggered = false;
        }

        hudTimer.SetNormalColor();

        trackCut = false;

        isTrackCompleted = false;

        restPoints[0].isTriggered = true;



    }

    public void SetWrongWay()
    {
        notification.Notify("-wrong way-", 10f, Color.red);
    }

}
