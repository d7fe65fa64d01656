/*
 * Labels the settings button in the current language and opens the settings dialog through
 * SceneManagerMain when it is clicked.
 */
using UnityEngine;

public class ButtonSettings : MonoBehaviour
{
    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    SceneManagerMain sceneManager;
    FontManager fontManager;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
    }

    void Start()
    {
        // Clicked depends on this lookup, so a GameObject named SceneManager carrying
        // SceneManagerMain must be in the scene.
        sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();

        // Called once at Start so the label matches the stored language before the first frame is
        // drawn.
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Only the four keys below are handled, and each must match exactly; any other value keeps
        // the label text as authored.
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "settings", "english");
        }
        else if(GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "установка", "russian");
        }
        else if(GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "設定", "japanese");
        }
        else if(GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "ajustamento", "portugues");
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

    }

    void Clicked(tk2dUIItem clickedUIItem)
    {
        // Opening the dialog is left to SceneManagerMain.
        sceneManager.ShowSettingsDialog();
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }


}
