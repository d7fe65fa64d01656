/*
 * Marks the current language on one of several language buttons and switches the language when a
 * button is clicked. The button's GameObject name decides its language, by substring match on
 * english, russian, japanese or portugues. At Start, the shared selectionGraphic moves under
 * whichever button matches GameDataScript.selectedLanguage. A click stores the new language,
 * reparents the graphic to the clicked button and asks the scene manager to refresh its text.
 * Because the buttons share one graphic, the button that reparented it last shows as selected.
 */
using UnityEngine;

public class ButtonLanguageSelection : MonoBehaviour
{
    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    SceneManagerMain sceneManager;

    public Transform selectionGraphic;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
    }

    void Start()
    {
        // Clicked relies on this lookup, so the scene needs a GameObject named SceneManager that
        // carries a SceneManagerMain.
        sceneManager = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();


        //get the currently selected language.
        string currentLanguage = GameDataScript.selectedLanguage;
        // Stays null when no branch below matches, and then the graphic is left where it is.
        Transform newParent = null;

        // Both sides use Contains, so a button named, say, button_english matches a
        // selectedLanguage of english.
        if (name.Contains("english") && currentLanguage.Contains("english"))
        {
            newParent = this.transform;
        }
        else if (name.Contains("russian") && currentLanguage.Contains("russian"))
        {
            newParent = this.transform;
        }
        else if(name.Contains("japanese") && currentLanguage.Contains("japanese"))
        {
            newParent = this.transform;
        }
        else if (name.Contains("portugues") && currentLanguage.Contains("portugues"))
        {
            newParent = this.transform;
        }

        if (newParent != null)
        {
            // After reparenting, a zero local position and unit scale centre the graphic on this
            // button at its own size.
            selectionGraphic.transform.parent = newParent;
            selectionGraphic.transform.localPosition = new Vector3(0, 0, 0);
            selectionGraphic.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    void Update()
    {

    }

    void OnEnable()
    {
        // Subscribing in OnEnable and removing in OnDisable means a disabled button gets no
        // events; Awake has already filled uiButtonItem by then.
        uiButtonItem.OnDown += ButtonDown;
        uiButtonItem.OnClickUIItem += Clicked;
    }

    void ButtonDown()
    {

    }

    string SetLanguage()
    {
        // english is the fallback when the name holds none of the four keys.
        string selectedLanguage = "english";
        
        if (name.Contains("english"))
        {
            selectedLanguage = "english";
        }
        else if (name.Contains("russian"))
        {
            selectedLanguage = "russian";
        }
        else if(name.Contains("japanese"))
        {
            selectedLanguage = "japanese";
        }
        else if (name.Contains("portugues"))
        {
            selectedLanguage = "portugues";
        }



        selectionGraphic.transform.parent = this.transform;
        selectionGraphic.transform.localPosition = new Vector3(0, 0, 0);
        selectionGraphic.transform.localScale = new Vector3(1, 1, 1);

        return selectedLanguage;
    }

    void Clicked(tk2dUIItem clickedUIItem)
    {
        // The language is stored before UpdateLanguage runs, so the refreshed text reads the new
        // value.
        GameDataScript.setSelectedlanguage(SetLanguage());

        sceneManager.UpdateLanguage();
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
