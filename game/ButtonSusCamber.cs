using UnityEngine;

public class ButtonSusCamber : MonoBehaviour {

    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;

    CarSetupInit setupInit;

    public tk2dTextMesh valueTkText;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();

        setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();    
    }

    void Start()
    {

    }


    public void DelaySetValue()
    {
        valueTkText.text = string.Format("{0:0.}", setupInit.SusCamberValue());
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
        if (gameObject.name.Equals("button_Increase"))
        {
            valueTkText.text = string.Format("{0:0.}", setupInit.SusCamberIncrease());
        }
        else if (gameObject.name.Equals("button_Decrease"))
        {
            valueTkText.text = string.Format("{0:0.}", setupInit.SusCamberDecrease());
        }


    }


    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;

    }
}
