/*
 * Fills the offroad-car unlock dialog with the boxes needed and the boxes collected. LateUpdate
 * watches the dialog's isOnScreen flag and writes both texts once per showing. runOnce acts as a
 * latch that is set after writing and cleared when the dialog leaves the screen.
 */
using UnityEngine;

public class CarOffroadUnlockData : MonoBehaviour 
{
    public tk2dTextMesh unlockConditionsText;
    public tk2dTextMesh boxCollectedText;

    DialogUnlockOffroadCar unlockCarDialog;

    bool runOnce;
    
	void Awake () 
    {
        unlockCarDialog = gameObject.GetComponent<DialogUnlockOffroadCar>();
	}
	
	void Start () 
    {

	}
	
	void LateUpdate () 
    {
        if(unlockCarDialog.isOnScreen && !runOnce)
        {
            // Looks up the requirement for the selected car. For example, Car_yHummer1 gives [50,
            // 40], shown as "> 50 Green Box" and "> 40 Orange Box" separated by a blank line.
            int[] offRoadBoxes = GetOffroadCarUnlockCondition(CarSetupData.selectedCar);

            string conditionText = "> " + offRoadBoxes[0].ToString() + " Green Box\n\n> " + offRoadBoxes[1].ToString() + " Orange Box";

            unlockConditionsText.text = conditionText;

            // The same \n\n spacing keeps each collected count level with its requirement line.
            string boxCollected = CarSetupData.getTotalBoxes("Green").ToString() + "\n\n" + CarSetupData.getTotalBoxes("Orange").ToString();
            
            boxCollectedText.text = boxCollected;

            runOnce = true;
        }

        // Clearing the latch lets the texts be rebuilt the next time the dialog appears.
        if(!unlockCarDialog.isOnScreen && runOnce)
        {
            runOnce = false;
        }
	}

    /// <summary>
    /// Static table keyed by exact car name, with index 0 for green and 1 for orange; an unlisted
    /// name returns [0, 0].
    /// </summary>
    public static int[] GetOffroadCarUnlockCondition(string carName)
    {
        int[] carCondition = new int[2];

        if(carName.Equals("Car_yBajaBeetle"))
        {
            carCondition[0] = 25;
            carCondition[1] = 20;
        }
        else if(carName.Equals("Car_yHummer1"))
        {
            carCondition[0] = 50;
            carCondition[1] = 40;
        }
        else if(carName.Equals("Car_yMaximusTruck"))
        {
            carCondition[0] = 75;
            carCondition[1] = 70;
        }
        else if(carName.Equals("Car_yVantage77"))
        {
            carCondition[0] = 100;
            carCondition[1] = 100;
        }

        return carCondition;
    }
}
