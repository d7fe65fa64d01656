/*
 * Shows and hides the track selection screen. Awake records each object's rest position and hides
 * them all. TrackSelectUIMoveOnScreen puts them back at rest, activates them and slides each in
 * from a local x offset. TrackSelectUIMoveOutScreen slides them out to that offset, and
 * MoveOutScreenComplete later deactivates them. isOnScreen makes a repeated call in the same
 * direction do nothing, and the list's scroll value is saved on the way out and restored on the
 * way in.
 */
using UnityEngine;

/// <summary>
/// Slides the track selection buttons, the track info and the track list in and out with iTween,
/// and keeps the list's scroll position between visits.
/// </summary>
public class TrackSelectUIEffects : MonoBehaviour
{
    public GameObject buttonBack;
    public GameObject butonSelect;
    public GameObject butonLeaders;
    public GameObject panelTrackInfo;
    public GameObject ScrollList;

    public bool isOnScreen;

    Vector3 buttonBack_origPos;
    Vector3 butonSelect_origPos;
    Vector3 butonLeaders_origPos;
    Vector3 panelTrackInfo_origPos;
    Vector3 ScrollList_origPos;

    public tk2dUIScrollableArea scrollArea;
    /// <summary>
    /// Scroll value saved by the last move out and put back by the next move in; it is 0 before the
    /// first visit.
    /// </summary>
    float scrollValueStored;

    void Awake()
    {
        buttonBack_origPos = buttonBack.transform.localPosition;
        butonSelect_origPos = butonSelect.transform.localPosition;
        butonLeaders_origPos = butonLeaders.transform.localPosition;
        panelTrackInfo_origPos = panelTrackInfo.transform.localPosition;
        ScrollList_origPos = ScrollList.transform.localPosition;

        buttonBack.SetActive(false);
        butonSelect.SetActive(false);
        butonLeaders.SetActive(false);
        panelTrackInfo.SetActive(false);
        ScrollList.SetActive(false);
    }

    public void TrackSelectUIMoveOnScreen()
    {
        if (isOnScreen) { return; }

        // A finished slide out leaves each object at its offset, and MoveFrom tweens from the
        // given x to the position the object has now. The rest positions must therefore be set
        // first, or the slide would end off screen.
        buttonBack.transform.localPosition = buttonBack_origPos;
        butonSelect.transform.localPosition = butonSelect_origPos;
        butonLeaders.transform.localPosition = butonLeaders_origPos;
        panelTrackInfo.transform.localPosition = panelTrackInfo_origPos;
        ScrollList.transform.localPosition = ScrollList_origPos;
        isOnScreen = true;

        moveInAnimation(butonLeaders, 20, 1.9f);
        moveInAnimation(buttonBack, 20, 2.5f);
        moveInAnimation(butonSelect, 20, 2f);
        moveInAnimation(panelTrackInfo, -35, 1.5f);
        moveInAnimation(ScrollList, 35, 2f);

        scrollArea.Value = scrollValueStored;
    }

    void moveInAnimation(GameObject go, float x, float time)
    {
        go.SetActive(true);

        iTween.MoveFrom(go, iTween.Hash(
            "x", x,
            "easetype", "easeOutExpo",
            "time", time,
            "islocal", true,
            "ignoretimescale", true));
    }

    public void TrackSelectUIMoveOutScreen()
    {
        if (!isOnScreen) { return; }

        isOnScreen = false;

        moveOutAnimation(butonLeaders, 20, 1.9f, false);
        // At 2.5 s this is the longest of the five tweens, so its oncomplete runs only after every
        // object has stopped moving.
        moveOutAnimation(buttonBack, 20, 2.5f, true);
        moveOutAnimation(butonSelect, 20, 2f, false);
        moveOutAnimation(panelTrackInfo, -35, 1.5f, false);
        moveOutAnimation(ScrollList, 35, 2f, false);

        // Saved before the list is set back to 0, so the next move in returns to the scroll value
        // it had here.
        scrollValueStored = scrollArea.Value;
        scrollArea.Value = 0;
    }

    void moveOutAnimation(GameObject go, float x, float time, bool setComplete)
    {
        if (setComplete)
        {
            // oncompletetarget sends the callback to this object, where MoveOutScreenComplete is,
            // and not to the button being moved.
            iTween.MoveTo(go, iTween.Hash(
                "x", x,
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
                "x", x,
                "easetype", "easeOutExpo",
                "time", time,
                "islocal", true,
                "ignoretimescale", true));
        }
    }

    public void MoveOutScreenComplete()
    {
        // A move in started during the slide out keeps the objects.
        if (isOnScreen) { return; }

        buttonBack.SetActive(false);
        butonSelect.SetActive(false);
        butonLeaders.SetActive(false);
        panelTrackInfo.SetActive(false);
        ScrollList.SetActive(false);
    }
}
