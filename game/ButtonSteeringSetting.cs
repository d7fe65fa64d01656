/*
 * Lets two buttons, named exactly button_SteerButton and button_SteerTilt, choose between button
 * and tilt steering while sharing one selectionGraphic that marks the active choice. Start reads
 * getSteeringControl and moves the graphic under the matching button. A press stores the new mode
 * with setSteeringControl and moves the graphic to the pressed button.
 */
using UnityEngine;

public class ButtonSteeringSetting : MonoBehaviour
{
    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    FontManager fontManager;

    public Transform selectionGraphic;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
    }

    void Start()
    {
        //get the currently selected control type.
        Transform selectedButton = null;
        // Expected to return button or tilt; those are the only values compared below.
        string currentControlType = GameDataScript.getSteeringControl();

        // Equals is exact on both sides, so a renamed button or any other control string leaves
        // selectedButton null and the graphic unmoved.
        if (name.Equals("button_SteerButton") && currentControlType.Equals("button"))
        {
            selectedButton = this.transform;
        }
        else if (name.Equals("button_SteerTilt") && currentControlType.Equals("tilt"))
        {
            selectedButton = this.transform;
        }


        if (selectedButton != null)
        {
            //set it's parent value.
            selectionGraphic.transform.parent = selectedButton;
            // After reparenting, a zero local position and unit scale centre the graphic on the
            // chosen button.
            selectionGraphic.transform.localPosition = new Vector3(0, 0, 0);
            selectionGraphic.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    void Update()
    {

    }

    void OnEnable()
    {
        uiButtonItem.OnDown += ButtonDown;
        uiButtonItem.OnClickUIItem += Clicked;
    }

    void ButtonDown()
    {
        // Acts on press rather than on click; for any other name no mode is stored, but the
        // graphic still moves to this button.
        if (name.Equals("button_SteerButton"))
        {
            GameDataScript.setSteeringControl("button");
        }
        else if (name.Equals("button_SteerTilt"))
        {
            GameDataScript.setSteeringControl("tilt");
        }

        selectionGraphic.transform.parent = this.transform;
        selectionGraphic.transform.localPosition = new Vector3(0, 0, 0);
        selectionGraphic.transform.localScale = new Vector3(1, 1, 1);
    }

    void Clicked(tk2dUIItem clickedUIItem)
    {
        
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
