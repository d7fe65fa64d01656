using UnityEngine;

public class ButtonResetCar : MonoBehaviour {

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

	void Start () {
        UpdateLanguage();
	}



    public void UpdateLanguage()
    {
        // Get FontManager
        fontManager = GameObject.Find("FontManager").GetComponent<FontManager>();

        // Use the fontManager to handle language display
        if (GameDataScript.selectedLanguage.Equals("english"))
        {
            fontManager.SetLanguage(buttontext, "reset", "english");
        }
        else if (GameDataScript.selectedLanguage.Equals("russian"))
        {
            fontManager.SetLanguage(buttontext, "вправлять", "russian");
        }
        else if (GameDataScript.selectedLanguage.Equals("japanese"))
        {
            fontManager.SetLanguage(buttontext, "リセット", "japanese");
        }
        else if (GameDataScript.selectedLanguage.Equals("portugues"))
        {
            fontManager.SetLanguage(buttontext, "restaurar", "portugues");
        }
    }
	
	void Update () {
	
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
        setupInit.InstantiateCar(true);
    }


    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;

    }


}
