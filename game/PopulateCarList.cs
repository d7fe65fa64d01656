using UnityEngine;

/// <summary>
/// Fills the car selection list with one ButtonCarSelectPanel entry per car of
/// CarSetupData.CarNames, and scrolls it to a given entry.
/// </summary>
public class PopulateCarList : MonoBehaviour
{
    public GameObject carPanelPrefab;

    // One image per car, in the order of CarSetupData.CarNames.
    public Sprite[] carImages;

    public float panelSpacing = 5f;

    tk2dUIScrollableArea scrollArea;

    void Awake()
    {
        scrollArea = GetComponent<tk2dUIScrollableArea>();
    }

    // Runs the first time car selection shows the list.
    void Start()
    {
        CarSetupInit setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();

        string[] carNames = CarSetupData.CarNames;

        for (int i = 0; i < carNames.Length; i++)
        {
            GameObject panelObj = Instantiate(carPanelPrefab) as GameObject;
            // updateCarLock reads the lock by the object's name.
            panelObj.name = carNames[i];
            panelObj.transform.parent = scrollArea.contentContainer.transform;
            panelObj.transform.localPosition = new Vector3(i * panelSpacing, 0, 0);
            panelObj.SetActive(true);

            CarSettings carSetting = setupInit.GetCarObject(carNames[i]).GetComponent<CarSettings>();

            ButtonCarSelectPanel panel = panelObj.GetComponent<ButtonCarSelectPanel>();
            panel.carSelectionName = carNames[i];
            panel.carScreenName.text = carSetting.description;
            panel.carType.text = carSetting.getTractionAxleStr();
            panel.spriteRenderer.sprite = GetCarImage(carNames[i]);
            panel.updateCarLock();
        }

        scrollArea.ContentLength = carNames.Length * panelSpacing;

        // updateCarLock skips the first car, so its entry has not set the buttons when it is selected.
        updateLockButton();
    }

    // Each later visit: the screen slides in with select, setup and unlock all shown.
    void OnEnable()
    {
        updateLockButton();
    }

    // Select and setup, or unlock, follow the selected car.
    void updateLockButton()
    {
        Transform selectedPanel = scrollArea.contentContainer.transform.Find(CarSetupData.selectedCar);
        if (selectedPanel != null)
        {
            selectedPanel.GetComponent<ButtonCarSelectPanel>().setLockButton();
        }
    }

    public Sprite GetCarImage(string carName)
    {
        return carImages[System.Array.IndexOf(CarSetupData.CarNames, carName)];
    }

    public void SetScrollPosition(float x)
    {
        float scrollRange = scrollArea.ContentLength - scrollArea.VisibleAreaLength;
        if (scrollRange > 0)
        {
            scrollArea.Value = Mathf.Clamp01(x / scrollRange);
        }
    }
}
