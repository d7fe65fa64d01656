/*
 * Toggles the music setting from a button and shows selectionGraphic while music is on. Start sets
 * the graphic to match GameDataScript.isMusicOn, then each press flips the stored setting through
 * setMusicSetting, with 1 for on and 0 for off. The toggle reacts on press (OnDown), and nothing
 * happens on click.
 */
using UnityEngine;

public class ButtonMusicSetting : MonoBehaviour {

    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    FontManager fontManager;

    public GameObject selectionGraphic;

    bool toggle;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
    }

    void Start()
    {
        // Reads the flag as it stands at Start; this class does not load it, so GameDataScript
        // must already hold the value.
        if (GameDataScript.isMusicOn)
        {
            selectionGraphic.SetActive(true);

        }
        else
        {
            selectionGraphic.SetActive(false);
        }


        // Runs after the graphic is set so the label matches the stored language from the first
        // frame.
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        // The FontManager is looked up by name each time the label is refreshed.
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "music", "english");
        }
        else if (GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "музыка", "russian");
        }
        else if (GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "楽曲", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "música", "portugues");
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
        // The branch is chosen from the flag before the call. For example, with music on, a press
        // hides the graphic and stores 0, and the next press shows it and stores 1.
        if (GameDataScript.isMusicOn)
        {
            selectionGraphic.SetActive(false);

            GameDataScript.setMusicSetting(0);
        }
        else
        {
            selectionGraphic.SetActive(true);

            GameDataScript.setMusicSetting(1);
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
