/*
 * Labels a button in the selected language and opens a fixed external store address when it is
 * clicked. UpdateLanguage looks up the FontManager on every call and hands it the button's text
 * mesh, a label and a language key. Start runs it once, and it is public so it can be run again
 * after a language change.
 */
using UnityEngine;

public class ButtonMore : MonoBehaviour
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
        sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();

        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        // The FontManager is found by name on each call rather than cached once.
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Equals needs an exact key here, unlike the Contains test in the language buttons; any
        // other value leaves the label as it is.
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "more", "english");
        }
        else if (GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "Больше", "russian");
        }
        else if(GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "もっと", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "mais", "portugues");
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
        // Application.OpenURL hands the address to the platform, which opens it outside the game.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
