using UnityEngine;

/// <summary>
/// Slides the main menu buttons in and out with iTween. MainUIMoveOnScreen is broadcast under the
/// HUD camera by CarAutoControll when the first start's intro ends, and called by SceneManagerMain.
/// </summary>
public class MainUIEffects : MonoBehaviour
{
    public GameObject buttonFreeDrive;
    public GameObject butonTrackday;
    public GameObject buttonCareer;
    public GameObject panelTop;
    public GameObject panelBottom;

    public bool isOnScreen;

    Vector3 buttonFreeDrive_origPos;
    Vector3 butonTrackday_origPos;
    Vector3 buttonCareer_origPos;
    Vector3 panelTop_origPos;
    Vector3 panelBottom_origPos;

    void Awake()
    {
        buttonFreeDrive_origPos = buttonFreeDrive.transform.localPosition;
        butonTrackday_origPos = butonTrackday.transform.localPosition;
        buttonCareer_origPos = buttonCareer.transform.localPosition;
        panelTop_origPos = panelTop.transform.localPosition;
        panelBottom_origPos = panelBottom.transform.localPosition;

        // Hidden until the intro ends or SceneManagerMain shows the menu.
        buttonFreeDrive.SetActive(false);
        butonTrackday.SetActive(false);
        buttonCareer.SetActive(false);
        panelTop.SetActive(false);
        panelBottom.SetActive(false);
    }

    public void MainUIMoveOnScreen()
    {
        if (isOnScreen) { return; }

        buttonFreeDrive.transform.localPosition = buttonFreeDrive_origPos;
        butonTrackday.transform.localPosition = butonTrackday_origPos;
        buttonCareer.transform.localPosition = buttonCareer_origPos;
        panelTop.transform.localPosition = panelTop_origPos;
        panelBottom.transform.localPosition = panelBottom_origPos;
        isOnScreen = true;

        // The intro is over once the menu is on screen.
        SceneManagerMain.position = 1;

        moveInAnimation(buttonFreeDrive, "x", -20, 1.5f);
        moveInAnimation(butonTrackday, "x", -20, 1.8f);
        moveInAnimation(buttonCareer, "x", -20, 2.1f);
        moveInAnimation(panelTop, "y", 7, 1.8f);
        moveInAnimation(panelBottom, "y", -7, 2.5f);
    }

    void moveInAnimation(GameObject go, string axis, float value, float time)
    {
        go.SetActive(true);

        iTween.MoveFrom(go, iTween.Hash(
            axis, value,
            "easetype", "easeOutExpo",
            "time", time,
            "islocal", true,
            "ignoretimescale", true));
    }

    public void MainUIMoveOutScreen()
    {
        if (!isOnScreen) { return; }

        isOnScreen = false;

        moveOutAnimation(buttonFreeDrive, "x", -20, 1.5f, false);
        moveOutAnimation(butonTrackday, "x", -20, 1.8f, false);
        moveOutAnimation(buttonCareer, "x", -20, 2.1f, false);
        moveOutAnimation(panelTop, "y", 7, 1.8f, false);
        // Longest tween, so the objects are deactivated after every slide has ended.
        moveOutAnimation(panelBottom, "y", -7, 2.5f, true);
    }

    void moveOutAnimation(GameObject go, string axis, float value, float time, bool setComplete)
    {
        if (setComplete)
        {
            iTween.MoveTo(go, iTween.Hash(
                axis, value,
                "easetype", "easeOutExpo",
                "time", time,
                "islocal", true,
                "ignoretimescale", true,
                "oncomplete", "MoveOutScreenComplete",
                "oncompletetarget", this.gameObject));
        }
        else
        {
            iTween.MoveTo(go, iTween.Hash(
                axis, value,
                "easetype", "easeOutExpo",
                "time", time,
                "islocal", true,
                "ignoretimescale", true));
        }
    }

    public void MoveOutScreenComplete()
    {
        // A move in started during the slide out keeps the buttons.
        if (isOnScreen) { return; }

        buttonFreeDrive.SetActive(false);
        butonTrackday.SetActive(false);
        buttonCareer.SetActive(false);
        panelTop.SetActive(false);
        panelBottom.SetActive(false);
    }
}
