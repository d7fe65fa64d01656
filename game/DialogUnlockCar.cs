/*
 * Shows and hides one dialog panel by tweening its x scale. CarUnlockDialogOnScreen activates the
 * panel and grows it from x scale 0 over 0.6 s, and CarUnlockDialogOutScreen shrinks it to 0.
 * CarUnlockData reads isOnScreen to know when to fill the text.
 */
using UnityEngine;

public class DialogUnlockCar : MonoBehaviour {

    public GameObject dialogPanel;

    public bool isOnScreen;

    private Vector3 dialogPanel_origPos;

    void Awake()
    {
        dialogPanel_origPos = dialogPanel.transform.localPosition;
        dialogPanel.SetActive(false);
    }
	void Start () {
	
	}
	
	void Update () {
	
	}
    public void CarUnlockDialogOnScreen()
    {

        if (isOnScreen) return;

        isOnScreen = true;

        // ScaleFrom tweens back to the current scale, so full scale is restored first. After a
        // hide left x at 0, the tween would otherwise run from 0 to 0.
        dialogPanel.transform.localScale = new Vector3(1, 1, 1);
        scaleFromAnimation(dialogPanel, 0, 0.6f);
    }

    void scaleFromAnimation(GameObject go, float x, float time)
    {
        go.SetActive(true);
        iTween.ScaleFrom(go, iTween.Hash(
          "x", x,
          "easetype", iTween.EaseType.easeOutExpo,
          "time", time,
          "islocal", true,
          "ignoretimescale", true,
          "oncomplete", "MoveOnScreenComplete",
          "oncompletetarget", gameObject));
    }

    public void CarUnlockDialogOutScreen()
    {
        if (!isOnScreen) return;
        isOnScreen = false;
        scaleToAnimation(dialogPanel, 0, 0.6f);
    }

    void scaleToAnimation(GameObject go, float x, float time)
    {
        iTween.ScaleTo(go, iTween.Hash(
          "x", x,
          "easetype", iTween.EaseType.easeOutExpo,
          "time", time,
          "islocal", true,
          "ignoretimescale", true));
    }
    public void MoveOnScreenComplete()
    {

    }

    public void MoveOutScreenComplete()
    {
        // Deactivates the panel left at x scale 0, undoing the SetActive(true) done when showing.
        dialogPanel.SetActive(false);
    }
}
