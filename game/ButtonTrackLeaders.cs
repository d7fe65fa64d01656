/*
 * Labels the leaders button in the current language and opens the leaderboard for the currently
 * selected track when it is clicked. The label comes from UpdateLanguage, which Start runs once
 * and which stays public for later refreshes.
 */
using UnityEngine;

public class ButtonTrackLeaders : MonoBehaviour
{
    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    CarSetupInit setupInit;
    FontManager fontManager;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();

        setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
    }

	void Start()
    {
        // The label is set in Start; all references it needs are gathered in Awake or found within
        // UpdateLanguage.
        UpdateLanguage();
	}

    public void UpdateLanguage()
    {
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Exact key match; languages other than these four leave the label as authored.
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "leaders", "english");
        }
        else if (GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "чемпион", "russian");
        }
        else if (GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "リーダー", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "líderes", "portugues");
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
        // Reads CarSetupData.selectedTrack at click time, so the leaderboard follows whichever
        // track panel was last clicked in ButtonTrackSelectPanel.
        GameManager.Instance.ShowLeaderboardUI(CarSetupData.selectedTrack);
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
