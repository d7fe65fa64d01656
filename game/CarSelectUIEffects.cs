/*
 * Slides the car-selection UI (back, select, setup and unlock buttons plus the scroll list) on and
 * off screen with iTween, and swaps select/setup for unlock when a car is locked. Awake records
 * each element's local start position and hides them all. CarSelectUIMoveOnScreen snaps the
 * elements to those positions and tweens them in from x offsets; CarSelectUIMoveOutScreen tweens
 * them out to those offsets. isOnScreen guards both methods, so a repeated call does nothing. The
 * scroll value is saved on the way out and restored on the way in, and the back button's
 * completion callback finishes the hide.
 */
using UnityEngine;

public class CarSelectUIEffects : MonoBehaviour
{
    #region VARIABLES

    public GameObject buttonBack;
    public GameObject butonSelect;
    public GameObject butonSetup;
    public GameObject butonUnlock;
    public GameObject ScrollList;

    bool isCarLocked;

    //used to control the visiablity of the UI.
    public bool isOnScreen;

    /// <summary>
    /// Captured once in Awake; each move-in snaps back to these before tweening, so an interrupted
    /// move-out does not leave elements at a stale position.
    /// </summary>
    Vector3 buttonBack_origPos;
    Vector3 butonSelect_origPos;
    Vector3 butonSetup_origPos;
    Vector3 butonUnlock_origPos;
    Vector3 ScrollList_origPos;

    // Scroll Objects
    public tk2dUIScrollableArea scrollArea;
    /// <summary>
    /// Holds the scroll position across a hide and show; it is 0 until the first move-out.
    /// </summary>
    float scrollValueStored;

    #endregion

    void Awake()
    {
        //set original positions.
        buttonBack_origPos = buttonBack.transform.localPosition;
        butonSelect_origPos = butonSelect.transform.localPosition;
        butonSetup_origPos = butonSetup.transform.localPosition;
        butonUnlock_origPos = butonUnlock.transform.localPosition;
        ScrollList_origPos = ScrollList.transform.localPosition;

        //Deactivate all game objects.
        buttonBack.SetActive(false);
        // Every element starts hidden; moveInAnimation activates each one when it slides in.
        butonSelect.SetActive(false);
        butonSetup.SetActive(false);
        butonUnlock.SetActive(false);
        ScrollList.SetActive(false);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    #region Move CarSelect UI In / Out
    public void CarSelectUIMoveOnScreen()
    {
        //do a check.
        if (isOnScreen) { return; }

        //setup objects original positions.
        buttonBack.transform.localPosition = buttonBack_origPos;
        // The reset comes before the tweens because MoveFrom animates toward the object's position
        // at the time of the call.
        butonSelect.transform.localPosition = butonSelect_origPos;
        butonSetup.transform.localPosition = butonSetup_origPos;
        butonUnlock.transform.localPosition = butonUnlock_origPos;
        ScrollList.transform.localPosition = ScrollList_origPos;
        // Set before the tweens start, so a second call while they are still running returns at
        // once.
        isOnScreen = true;

        // Different times (1.5 to 2.5 s) stagger the arrivals. Only buttonBack, the slowest at 2.5
        // s, passes setComplete, so its callback fires once every other tween has finished.
        moveInAnimation(butonUnlock, 20, 1.9f, false);
        moveInAnimation(buttonBack, 20, 2.5f, true);
        moveInAnimation(butonSelect, 20, 2f, false);
        moveInAnimation(butonSetup, 20, 1.5f, false);
        // After the tweens start, the scroll area is set back to the value stored on the last
        // move-out.
        moveInAnimation(ScrollList, 35, 2f, false);

        //set previous value.
        scrollArea.Value = scrollValueStored;
    }

    void moveInAnimation(GameObject go, float x, float time, bool setComplete)
    {
        // Activated first because iTween moves an active object; MoveFrom places it at local x and
        // eases back to its set position.
        go.SetActive(true);

        if(setComplete)
        {
            // ignoretimescale keeps the tween running while Time.timeScale is 0; oncompletetarget
            // makes iTween call MoveOnScreenComplete on this script's GameObject.
            iTween.MoveFrom(go, iTween.Hash(
                "x", x,
                "easetype", "easeOutExpo",
                "time", time,
                "islocal", true,
                "ignoretimescale", true,
                "oncomplete", "MoveOnScreenComplete", 
                "oncompletetarget", this.gameObject));
        }
        else
        {
            iTween.MoveFrom(go, iTween.Hash(
                "x", x,
                "easetype", "easeOutExpo",
                "time", time,
                "islocal", true,
                "ignoretimescale", true));
        }
    }

    public void CarSelectUIMoveOutScreen()
    {
        if(!isOnScreen) {return;}

        // Cleared at the start, so a repeated call during the slide-out returns early.
        isOnScreen = false;

        // MoveTo sends each element out to the offset x; the elements stay active until
        // MoveOutScreenComplete hides the back button and the list.
        moveOutAnimation(butonUnlock, 20, 1.9f, false);
        moveOutAnimation(buttonBack, 20, 2.5f, true);
        moveOutAnimation(butonSelect, 20, 2f, false);
        moveOutAnimation(butonSetup, 20, 1.5f, false);
        moveOutAnimation(ScrollList, 35, 2f, false);

        //store current value.
        scrollValueStored = scrollArea.Value;
        // Reset to 0 after saving, so the hidden list sits at its start; the saved value is
        // restored on the next move-in.
        scrollArea.Value = 0;
    }

    void moveOutAnimation(GameObject go, float x, float time, bool setComplete)
    {
        if(setComplete)
        {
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
    #endregion

    #region CarLocked Buttons
    void showCarLockButton()
    {
        // A hidden unlock button is snapped to its recorded position before being shown, so it
        // does not reappear where a tween last left it.
        if(!butonUnlock.activeInHierarchy)
        {
            butonUnlock.transform.localPosition = butonUnlock_origPos;
        }

        butonSelect.SetActive(false);
        butonSetup.SetActive(false);
        butonUnlock.SetActive(true);

        isCarLocked = true;
    }

    void hideCarLockButton()
    {
        // Reverses showCarLockButton: select and setup come back and unlock is hidden.
        butonSelect.SetActive(true);
        butonSetup.SetActive(true);
        butonUnlock.SetActive(false);

        isCarLocked = false;
    }
    #endregion

    public void MoveOnScreenComplete()
    {
    }

    /// <summary>
    /// iTween calls this by name when buttonBack's move-out ends; it hides the back button and the
    /// list, and leaves the other three buttons as they are.
    /// </summary>
    public void MoveOutScreenComplete()
    {
        buttonBack.SetActive(false);

        ScrollList.SetActive(false);
    }
}
