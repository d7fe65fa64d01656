/*
 * Toggles the sound setting from a button and shows selectionGraphic while sound is on. Awake
 * calls getSoundsSetting and Start then sets the graphic from GameDataScript.isSoundOn. Each press
 * flips the stored value through setSoundsSetting, with 1 for on and 0 for off. The toggle runs on
 * press (OnDown), not on click.
 */
using UnityEngine;

public class ButtonSoundSetting : MonoBehaviour
{
    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    FontManager fontManager;

    public GameObject selectionGraphic;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();

        // Awake runs before Start on the same object, so whatever getSoundsSetting does happens
        // before Start reads isSoundOn; its return value is not used.
        GameDataScript.getSoundsSetting();
    }

    void Start()
    {
        if (GameDataScript.isSoundOn)
        {
            selectionGraphic.SetActive(true);
        }
        else
        {
            selectionGraphic.SetActive(false);
        }


        // Sets the label once after the graphic reflects the loaded setting.
        UpdateLanguage();
    }


    public void UpdateLanguage()
    {
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Needs an exact key; a value outside the four keys leaves the label unchanged.
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "sounds", "english");
        }
        else if(GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "звуки", "russian");
        }
        else if(GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "物音", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "sons", "portugues");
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
        // Chooses from the flag before the call. For example, with sound on, a press hides the
        // graphic and passes 0, and the next press shows it and passes 1.
        if (GameDataScript.isSoundOn)
        {
            selectionGraphic.SetActive(false);

            GameDataScript.setSoundsSetting(0);
        }
        else
        {
            selectionGraphic.SetActive(true);

            GameDataScript.setSoundsSetting(1);
        }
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
