using UnityEngine;

public class PausePanelUIEffects : MonoBehaviour {

    public GameObject controlFreak;
    public GameObject carHud;
    public GameObject topHud;
    public GameObject panelTop;
    public GameObject panelBottom;
    public GameObject mainCamera;

    public bool isOnScreen = false;

    Vector3 panelTop_OrigPos;
    Vector3 panelBottom_OrigPos;

    CamSmoothFollow camSFollow;
    CamFixTo camSFixTo;

    LoadingScreen loadingScreen;

    bool isStartTrigger;

    MusicManager musicManager;

    void Awake()
    {
        camSFollow = mainCamera.GetComponent<CamSmoothFollow>();
        camSFixTo = mainCamera.GetComponent<CamFixTo>();
        musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();


    }

	void Start () {

        Time.timeScale = 0;
        GameDataScript.isGamePaused = true;
        if (CarSetupData.selectedFollowCam < 2)
        {
            camSFollow.enabled = false;
        } else if (CarSetupData.selectedFollowCam == 2)
        {
            camSFixTo.enabled = false;
        }

        panelTop_OrigPos = panelTop.transform.localPosition;
        panelBottom_OrigPos = panelBottom.transform.localPosition;


        rotateCamAnimation(mainCamera, -20f, 0);




        controlFreak.SetActive(false);
        carHud.SetActive(false);
        topHud.SetActive(false);

        moveOutAnimation(panelTop, 7, 1.8f, false);
        moveOutAnimation(panelBottom, -7, 1.8f, true);

        rotateCamAnimation(mainCamera, 0, 3f);


        Invoke("hideLoadingScreen", 0.25f);


    }


    public void hideLoadingScreen()
    {
        GameObject loadObj = GameObject.Find("LoadingScreen");
        if (loadObj != null)
        {
            loadingScreen = loadObj.GetComponent<LoadingScreen>();
            if (loadingScreen.isOnScreen)
            {
                loadingScreen.LoadingSetOffScreen();
                Invoke("showScreenControls", 2.3f);

            }

        } else
        {
            Invoke("showScreenControls", 1.8f);
        }


    }


    public void showScreenControls()
    {

        controlFreak.SetActive(true);
        isStartTrigger = true;


    }


	
	void LateUpdate () {
	
	}


    public void PauseMenuUIMoveOnScreen()
    {
        if (isOnScreen)
            return;

        Time.timeScale = 0;
        GameDataScript.isGamePaused = true;
        if (CarSetupData.selectedFollowCam < 2)
        {
            camSFollow.enabled = false;
        } else if (CarSetupData.selectedFollowCam == 2)
        {
            camSFixTo.enabled = false;
        }

        controlFreak.SetActive(false);
        carHud.SetActive(false);
        topHud.SetActive(false);

        panelTop.transform.localPosition = panelTop_OrigPos;
        panelBottom.transform.localPosition = panelBottom_OrigPos;

        isOnScreen = true;


        moveInAnimation(panelTop, 7, 1.8f, false);
        moveInAnimation(panelBottom, -7, 1.8f, true);

        rotateCamAnimation(mainCamera, -20f, 1.8f);

    }


    void moveInAnimation(GameObject go, float y, float time, bool setComplete)
    {
        go.SetActive(true);
        if (setComplete)
            iTween.MoveFrom(go,
                iTween.Hash("y", y, "easetype", "easeOutExpo", "time", time,
                    "islocal", true, "ignoretimescale", true,
                    "oncomplete", "MoveOnScreenComplete",
                    "oncompletetarget", this.gameObject
                    ));
        else
            iTween.MoveFrom(go,
                iTween.Hash("y", y, "easetype", "easeOutExpo", "time", time,
                    "islocal", true, "ignoretimescale", true
                    ));
    }


    void rotateCamAnimation(GameObject go, float z, float time)
    {
        iTween.RotateTo(go,
            iTween.Hash("z", z, "easetype", "easeOutExpo", "time", time,
                "islocal", true, "ignoretimescale", true
                ));
    }


    public void PauseMenuUIMoveOutScreen()
    {
        if (!isOnScreen)
            return;

        isOnScreen = false;




        moveOutAnimation(panelTop, 7, 1.8f, false);
        moveOutAnimation(panelBottom, -7, 1.8f, true);

        rotateCamAnimation(mainCamera, 0, 1.8f);
    }


    void moveOutAnimation(GameObject go, float y, float time, bool setComplete)
    {
        if (setComplete)
            iTween.MoveTo(go,
                iTween.Hash("y", y, "easetype", "easeOutExpo", "time", time,
                    "islocal", true, "ignoretimescale", true,
                    "oncomplete", "MoveOutScreenComplete",
                    "oncompletetarget", this.gameObject
                    ));
        else
            iTween.MoveTo(go,
                iTween.Hash("y", y, "easetype", "easeOutExpo", "time", time,
                    "islocal", true, "ignoretimescale", true
                    ));
    }



    public void MoveOnScreenComplete()
    {
        GoogleAdmobAds.ShowRectangleAd();
    }

    public void MoveOutScreenComplete()
    {
        panelTop.SetActive(false);
        panelBottom.SetActive(false);

        if (isStartTrigger)
            controlFreak.SetActive(true);
        carHud.SetActive(true);
        topHud.SetActive(true);

        Time.timeScale = 1;
        GameDataScript.isGamePaused = false;

        if (Application.loadedLevelName.Contains("MainCity"))
            musicManager.playCityMusicStart();
        else
            musicManager.playTrackMusicStart();

        if (CarSetupData.selectedFollowCam < 2)
        {
            camSFollow.enabled = true;
        }
        else if (CarSetupData.selectedFollowCam == 2)
        {
            camSFixTo.enabled = true;
        }
    }
}
