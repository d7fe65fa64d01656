/*
 * Labels the track confirm button in the current language and moves on to car selection when it is
 * clicked. Unlike the other buttons, the label is refreshed from Update, so it follows a language
 * change without UpdateLanguage being called from outside.
 */
using UnityEngine;

public class ButtonTrackSelect : MonoBehaviour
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
        // Clicked uses this reference, so SceneManager with a SceneManagerMain must exist in the
        // scene.
        sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();
    }

    void Update()
    {
        // Runs every frame, and each run repeats the GameObject.Find lookup and the SetLanguage
        // call.
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "select", "english");
        }
        else if(GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "выбрать", "russian");
        }
        else if(GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "選択します", "japanese");
        }
        else if(GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "escolher", "portugues");
        }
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
        // The chosen track is whatever CarSetupData.selectedTrack holds, as set by the track
        // panels.
        sceneManager.GoToCarSelection();
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
