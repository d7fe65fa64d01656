using UnityEngine;

public class ButtonStart : MonoBehaviour {

    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    CarSetupInit setupInit;

    FontManager fontManager;

    LoadingScreen loadingScreen;

    bool isTriggered = false;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();

        setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();

        loadingScreen = GameObject.Find("LoadingScreen").GetComponent<LoadingScreen>();
    }

    void Start()
    {
        UpdateLanguage();
    }



    public void UpdateLanguage()
    {
        // Get FontManager
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Use the fontManager to handle language display
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "start", "english");
        }
        else if (GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "начинать", "russian");
        }
        else if (GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "スタート", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "começar", "portugues");
        }
    }

    void LateUpdate()
    {
        if (isTriggered && loadingScreen.isAnimationDone)
        {
            Application.LoadLevel(CarSetupData.selectedTrack);

            isTriggered = false;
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
        isTriggered = true;

        loadingScreen.LoadingSetOnScreen();

        setupInit.SaveCarSettings();

        setupInit.SaveSelectedCar();

        GoogleAdmobAds.HideBannerAd();

    }


    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;

    }
}
