/*
 * Labels the standings button in the current language and, on click, asks the GameManager
 * singleton to show its achievements UI. UpdateLanguage finds the FontManager by name each time
 * and passes it the text mesh, a translated label and the language key.
 */
using UnityEngine;

public class ButtonStandings : MonoBehaviour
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

        // Start runs the label update once; it is public so it can be called again when the
        // language changes.
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Exact key match; any value other than the four below keeps the current label.
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "standings", "english");
        }
        else if(GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "репутация", "russian");
        }
        else if(GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "順位表", "japanese");
        }
        else if(GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "classificação", "portugues");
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
        // GameManager is reached through its static Instance on every click rather than through a
        // cached reference.
        GameManager.Instance.ShowAchievementsUI();
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }


}
