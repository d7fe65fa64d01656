using UnityEngine;

/// <summary>
/// Loading panel kept across level loads. LoadingSetOnScreen slides it in and sets isAnimationDone
/// when it has arrived, which the buttons that load a level wait for; the new level takes it off
/// with LoadingSetOffScreen.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
    public GameObject loadingPanel;

    public bool isOnScreen;
    public bool isAnimationDone;

    Vector3 loadingPanel_origPos;

    static LoadingScreen instance;

    void Awake()
    {
        // The menu scene brings its own copy each time it loads; the kept one stays. The copy is
        // deactivated at once so that GameObject.Find("LoadingScreen") finds the kept one.
        if (instance != null && instance != this)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        loadingPanel_origPos = loadingPanel.transform.localPosition;
        loadingPanel.SetActive(false);
    }

    public void LoadingSetOnScreen()
    {
        if (isOnScreen) { return; }

        isOnScreen = true;
        isAnimationDone = false;

        loadingPanel.transform.localPosition = loadingPanel_origPos;
        loadingPanel.SetActive(true);

        // ignoretimescale: the pause menu leaves Time.timeScale at 0.
        iTween.MoveFrom(loadingPanel, iTween.Hash(
            "y", 10f,
            "easetype", "easeOutExpo",
            "time", 1f,
            "islocal", true,
            "ignoretimescale", true,
            "oncomplete", "MoveOnScreenComplete",
            "oncompletetarget", this.gameObject));
    }

    public void LoadingSetOffScreen()
    {
        if (!isOnScreen) { return; }

        isOnScreen = false;
        isAnimationDone = false;

        iTween.MoveTo(loadingPanel, iTween.Hash(
            "y", 10f,
            "easetype", "easeOutExpo",
            "time", 1f,
            "islocal", true,
            "ignoretimescale", true,
            "oncomplete", "MoveOutScreenComplete",
            "oncompletetarget", this.gameObject));
    }

    public void MoveOnScreenComplete()
    {
        isAnimationDone = true;
    }

    public void MoveOutScreenComplete()
    {
        if (isOnScreen) { return; }

        loadingPanel.SetActive(false);
    }
}
