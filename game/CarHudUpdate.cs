/*
 * Displays the selected car's speed, gear, drive layout, rev marker and travelled distance,
 * refreshing every frame. Awake seeds the shared CarSetupData.carTotalMiles, which holds
 * kilometres, from the stored figure for the selected car. Update then adds each frame's distance
 * to that shared total. Gear and RPM come from CarMain's sound component when it exists; otherwise
 * the gear comes from the CarControl.
 */
using UnityEngine;

public class CarHudUpdate : MonoBehaviour {
    public tk2dTextMesh maxRPMText;
    public tk2dTextMesh speedText;
    public tk2dTextMesh speedUnit;
    public tk2dTextMesh gearText;
    public tk2dTextMesh carTypeText;
    public tk2dTextMesh rangeText;

    public WhiteCat.PathDriver rpmMark;

    private CarMain mainGo;
    private CarControl carControl;
    private Vector3 lastcarPosition = Vector3.zero;
    private float totalMilesDisplay;

    void Awake()
    {
        GameDataScript.getSelectedUnit();
        // Runs before Start and Update, so per-frame distance builds on the stored figure for this
        // car rather than on zero.
        CarSetupData.carTotalMiles = CarSetupData.getCarMiles(CarSetupData.selectedCar);
    }

    // Use this for initialization
    void Start () {
        mainGo = GameObject.Find("MAIN").GetComponent<CarMain>();
        if (GameDataScript.selectedUnit.Equals("kph"))
        {
            speedUnit.text = "KPH";
        }
        else
        {
            speedUnit.text = "MPH";
        }

        totalMilesDisplay = 0;
    }

    void FixedUpdate()
    {

    }

    // Update is called once per frame
    void Update () {
        // Fetched every frame, so a change of selected car takes effect at once; with no car
        // selected the HUD keeps its old text.
        carControl = mainGo.getSelectedCar();

        if (carControl == null)
            return;

        // A zero vector marks the position as not yet captured, so the first frame adds no
        // distance.
        if (lastcarPosition == Vector3.zero)
        {
            lastcarPosition = carControl.gameObject.transform.position;
        }

        //Get Car's Speed
        float carSpeed = carControl.rigidbody.velocity.magnitude;
        // Speed is scaled by 1.3 before unit conversion; e.g. 20 m/s becomes 26, shown as 94 KPH
        // (26 × 3.6 = 93.6, rounded by the "0." format).
        carSpeed *= 1.3f;

        if (GameDataScript.selectedUnit.Equals("kph"))
        {
            speedText.text = string.Format("{0:0.}", carSpeed * 3.6f);    //Display as Kph
        }
        else
        {
            speedText.text = string.Format("{0:0.}", carSpeed * 2.237f);    //Display as Mph
        }

        //Get Gear
        string gear;
        int currentGear = 0;
        if (mainGo.m_CarSound)
        {
            currentGear = mainGo.m_CarSound.currentGear;
            gear = currentGear > 0 ? currentGear.ToString() : currentGear < 0 ? "R" : "N";
        }
        else
        {
            currentGear = carControl.gearInput;
            gear = carControl.getGear();
        }
        gearText.text = gear;

        if (mainGo.m_CarSound)
        {
            float CurMaxRPM = mainGo.m_CarSound.engineMaxRPM;
            float enginerpm = mainGo.m_CarSound.engineRPM;
            // Scales the rev fraction by 3.3 to get the marker's path location; e.g. 3500 of 7000
            // RPM gives 1.65.
            float RpmSpeed = (3.3f * enginerpm) / CurMaxRPM;

            maxRPMText.text = string.Format("{0:0.}", CurMaxRPM);
            rpmMark.location = RpmSpeed;
        }

        if(mainGo.m_CarSettings.tractionAxle == 0)
        {
            carTypeText.text = "FWD";
        } else if(mainGo.m_CarSettings.tractionAxle == 1)
        {
            carTypeText.text = "RWD";
        } else if(mainGo.m_CarSettings.tractionAxle == 2)
        {
            carTypeText.text = "AWD";
        }

        // Distance accrues only outside reverse, and lastcarPosition is held too, so the first
        // frame after leaving reverse adds the straight-line gap from where reversing began; until
        // then the range text keeps its last value.
        if (!gear.Equals("R"))
        {
            // Scaled by 1.3 as the speed is, and /1000 turns metres into kilometres; e.g. 100 m
            // adds 0.13.
            CarSetupData.carTotalMiles += Vector3.Distance(carControl.gameObject.transform.position, lastcarPosition) * 1.3f / 1000;
            totalMilesDisplay = CarSetupData.carTotalMiles;
        
            if (!GameDataScript.selectedUnit.Equals("kph"))
            {
                totalMilesDisplay = CarSetupData.convertKmToMiles(totalMilesDisplay);
            }

            lastcarPosition = carControl.gameObject.transform.position;
        }

        if (GameDataScript.selectedUnit.Equals("kph"))
        {
            rangeText.text = string.Format("{0:0}Km", totalMilesDisplay);
        }
        else
        {
            rangeText.text = string.Format("{0:0}mi", totalMilesDisplay);
        }

    }
}
