/*
 * Serves two unlock buttons and tells them apart by exact GameObject name: button_unlockCarNow
 * opens the buy-car dialog and button_unlockBonusCarNow opens the bonus-car dialog. The label is
 * always set in English.
 */
using UnityEngine;

public class Button_UnlockNow : MonoBehaviour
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
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();
        // No language check here: the English text and key are used whatever selectedLanguage
        // holds.
        fontManager.SetLanguage(buttontext, "unlock now", "english");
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
        // Any other name makes a click do nothing.
        if(name.Equals("button_unlockCarNow"))
        {
            sceneManager.ShowBuyCarDialog();
        }
        else if(name.Equals("button_unlockBonusCarNow"))
        {
            sceneManager.ShowBuyBonusCarDialog();
        }
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
