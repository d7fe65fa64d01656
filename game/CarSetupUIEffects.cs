/*
 * Slides the car setup screen's buttons, line art and tuning panels in and out along the local x
 * axis with iTween, using real time so the motion still runs when Time.timeScale is 0. Awake
 * records every element's authored local position, Start parks them all at x -35, and
 * CarSetupUIMoveOnScreen snaps them back to the recorded spots before asking iTween to animate
 * them in from -35. CarSetupUIMoveOutScreen eases them back to -35. isOnScreen gates both
 * directions, and only the buttonDone tween reports completion to this component.
 */
using UnityEngine;

public class CarSetupUIEffects : MonoBehaviour {

    public GameObject buttonDone;
    public GameObject butonReset;
    public GameObject butonFront;
    public GameObject butonRear;
    public GameObject butonBack;
    public GameObject Lines;

    public GameObject panelGearRatios;
    public GameObject panelSusCamber;
    public GameObject panelSusHeight;
    public GameObject panelSusSpring;
    public GameObject panelSusDamping;

    /// <summary>
    /// True from a show until the next hide. It is false at start because Start parks everything
    /// off screen.
    /// </summary>
    public    bool  isOnScreen;
    /// <summary>
    /// Authored local positions, captured in Awake before Start moves anything.
    /// CarSetupUIMoveOnScreen restores them so each slide-in ends at the layout position rather
    /// than at -35.
    /// </summary>
    private Vector3 buttonDone_OrigPos;
    private Vector3 butonReset_OrigPos;
    private Vector3 butonFront_OrigPos;
    private Vector3 butonRear_OrigPos;
    private Vector3 butonBack_OrigPos;
    private Vector3 Lines_OrigPos;
    private Vector3 panelGearRatios_OrigPos;
    private Vector3 panelSusCamber_OrigPos;
    private Vector3 panelSusHeight_OrigPos;
    private Vector3 panelSusSpring_OrigPos;
    private Vector3 panelSusDamping_OrigPos;

	/// <summary>
	/// Awake runs before Start, so these reads see the positions set in the scene, not the parked
	/// ones.
	/// </summary>
	void Awake () 
    {
        buttonDone_OrigPos   = buttonDone.transform.localPosition;
        butonReset_OrigPos   = butonReset.transform.localPosition;
        butonFront_OrigPos   = butonFront.transform.localPosition;
        butonRear_OrigPos    = butonRear.transform.localPosition;
        butonBack_OrigPos    = butonBack.transform.localPosition;
        Lines_OrigPos        = Lines.transform.localPosition;
        panelGearRatios_OrigPos = panelGearRatios.transform.localPosition;
        panelSusCamber_OrigPos  = panelSusCamber.transform.localPosition;
        panelSusHeight_OrigPos  = panelSusHeight.transform.localPosition;
        panelSusSpring_OrigPos  = panelSusSpring.transform.localPosition;
        panelSusDamping_OrigPos = panelSusDamping.transform.localPosition;
	}

    void Start()
    {
        // Parks every element at local x -35 on the first frame (Lines over 0.1 s); the time of 0
        // makes the move immediate, so the UI starts hidden with isOnScreen false.
        moveOutAnimation(buttonDone, -35, 0, false);
        moveOutAnimation(butonReset, -35, 0, false);
        moveOutAnimation(butonFront, -35, 0, false);
        moveOutAnimation(butonRear, -35, 0, false);
        moveOutAnimation(butonBack, -35, 0, false);
        moveOutAnimation(Lines, -35, .1f, false);
        moveOutAnimation(panelGearRatios, -35, 0, false);
        moveOutAnimation(panelSusCamber,  -35, 0, false);
        moveOutAnimation(panelSusHeight,  -35, 0, false);
        moveOutAnimation(panelSusSpring,  -35, 0, false);
        moveOutAnimation(panelSusDamping, -35, 0, false);
    }
	void Update () {
	

	}
    public void CarSetupUIMoveOnScreen()
    {
        // Already shown: returning here stops a second call from snapping the elements back and
        // replaying the slide-in.
        if (isOnScreen)
        {
            return;
        }
        // MoveFrom animates from the given x to the object's current position, so each element
        // must sit at its recorded position first. Left at the parked x -35, the tween would run
        // from -35 to -35 and nothing would move.
        buttonDone.transform.localPosition = buttonDone_OrigPos;
        butonReset.transform.localPosition = butonReset_OrigPos;
        butonFront.transform.localPosition = butonFront_OrigPos;
        butonRear.transform.localPosition  = butonRear_OrigPos;
        butonBack.transform.localPosition  = butonBack_OrigPos;
        Lines.transform.localPosition      = Lines_OrigPos;
        panelGearRatios.transform.localPosition = panelGearRatios_OrigPos;
        panelSusCamber.transform.localPosition  = panelSusCamber_OrigPos;
        panelSusHeight.transform.localPosition  = panelSusHeight_OrigPos;
        panelSusSpring.transform.localPosition  = panelSusSpring_OrigPos;
        panelSusDamping.transform.localPosition = panelSusDamping_OrigPos;
        isOnScreen = true;



        // Durations differ per element, from 1.8 s to 3.1 s, so with easeOutExpo the pieces settle
        // at staggered moments. buttonDone alone passes true, so MoveOnScreenComplete fires once,
        // after its 1.8 s.
        moveInAnimation(buttonDone, -35, 1.8f,true);
        moveInAnimation(butonReset, -35, 2.5f, false);
        moveInAnimation(butonFront, -35, 3, false);
        moveInAnimation(butonRear, -35, 3, false);
        moveInAnimation(butonBack, -35, 3.1f, false);
        moveInAnimation(Lines, -35, 3, false);
        moveInAnimation(panelSusHeight,  -35, 1.8f, false);
        moveInAnimation(panelSusCamber,  -35, 2f, false);
        moveInAnimation(panelSusSpring,  -35, 2.2f, false);
        moveInAnimation(panelSusDamping, -35, 2.4f, false);
        moveInAnimation(panelGearRatios, -35, 2.8f, false);
    }

    /// <summary>
    /// Activates the object, then uses iTween.MoveFrom to jump it to local x and ease it back to
    /// its current local position over time seconds, ignoring Time.timeScale. Only x is animated.
    /// When setComplete is true, iTween calls MoveOnScreenComplete on this component when the tween
    /// ends.
    /// </summary>
    private void moveInAnimation(GameObject go,float x, float time,bool setComplete)
    {
        go.SetActive(true);
        if (setComplete )
        {
            iTween.MoveFrom(go, iTween.Hash(
              "x", x,
              "easetype", iTween.EaseType.easeOutExpo,
              "time", time,
              "islocal", true,
              "ignoretimescale", true,
              "oncomplete", "MoveOnScreenComplete",
              "oncompletetarget", gameObject));
        }
        else
        {
            iTween.MoveFrom(go, iTween.Hash(
              "x", x,
              "easetype", iTween.EaseType.easeOutExpo,
              "time", time,
              "islocal", true,
              "ignoretimescale", true));
        }
    }

    public void CarSetupUIMoveOutScreen()
    {
        // Not shown: there is nothing to hide, so the call does nothing.
        if (!isOnScreen)
        {
            return;
        }
        // The flag flips immediately, not when the tweens finish, so isOnScreen already reads
        // false during the slide-out.
        isOnScreen = false;
        // Here buttonDone takes 2.5 s and reports MoveOutScreenComplete; butonBack at 3.1 s and
        // panelGearRatios at 3 s are still moving when that message arrives.
        moveOutAnimation(buttonDone, -35, 2.5f,true);
        moveOutAnimation(butonReset, -35, 1.8f, false);
        moveOutAnimation(butonFront, -35, 1f, false);
        moveOutAnimation(butonRear, -35, 1f, false);
        moveOutAnimation(butonBack, -35, 3.1f, false);
        moveOutAnimation(Lines, -35, 1f, false);
        moveOutAnimation(panelSusHeight, -35, 2f, false);
        moveOutAnimation(panelSusCamber, -35, 2.2f, false);
        moveOutAnimation(panelSusSpring, -35, 2.4f, false);
        moveOutAnimation(panelSusDamping, -35, 2.6f, false);
        moveOutAnimation(panelGearRatios, -35, 3, false);
    }

    /// <summary>
    /// Eases the object to local x over time seconds with iTween.MoveTo, ignoring Time.timeScale.
    /// Unlike moveInAnimation it never changes active state, so hidden elements stay active at x
    /// -35.
    /// </summary>
    private void moveOutAnimation(GameObject go,float x, float time,bool setComplete)
    {
        if (setComplete)
        {
            iTween.MoveTo(go, iTween.Hash(
            "x", x,
            "easetype", iTween.EaseType.easeOutExpo,
            "time", time,
            "islocal", true,
            "ignoretimescale", true,
            "oncomplete", "MoveOutScreenComplete",
            "oncompletetarget", gameObject));
        }
        else
        {
            iTween.MoveTo(go, iTween.Hash(
                  "x", x,
                  "easetype", iTween.EaseType.easeOutExpo,
                  "time", time,
                  "islocal", true,
                  "ignoretimescale", true));
        }
    }
    /// <summary>
    /// iTween invokes this by name through the oncomplete entry, so renaming it requires changing
    /// the matching string in moveInAnimation.
    /// </summary>
    public void MoveOnScreenComplete()
    {
        Debug.Log("CarSetupUI MoveOnScreenComplete");
    }
    /// <summary>
    /// Reached by name from the oncomplete entry in moveOutAnimation.
    /// </summary>
    public void MoveOutScreenComplete()
    {
        Debug.Log("CarSetupUI MoveOutScreenComplete");
    }
}
