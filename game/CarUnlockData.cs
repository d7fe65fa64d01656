/*
 * Fills the car unlock dialog with the box counts a car requires and the player's collected
 * totals, and holds the per-car requirement table. LateUpdate writes the text once each time the
 * DialogUnlockCar on this GameObject becomes visible. runOnce acts as a latch that is cleared when
 * the dialog hides, so the next opening reads fresh counts for the car selected at that time.
 */
using UnityEngine;

public class CarUnlockData : MonoBehaviour {

    public tk2dTextMesh unlockConditionsText;
    public tk2dTextMesh boxCollectedText;

    DialogUnlockCar unlockCarDialog;

    /// <summary>
    /// Set after the text is written and cleared once the dialog is hidden, which limits the string
    /// building to one pass per opening.
    /// </summary>
    bool runOnce = false;

	void Awake () {
        unlockCarDialog = gameObject.GetComponent<DialogUnlockCar>();
    }

	void Start () {

	}
	
	void LateUpdate () {

        if (unlockCarDialog.isOnScreen == true && !runOnce)
        {
            int[] carcondition = GetCarUnlockCondition(CarSetupData.selectedCar);
            // Indexes 0, 1 and 2 map to yellow, blue and red. For Car_SubaruWRX this gives "> 40
            // Yellow Box", "> 30 Blue Box" and "> 5 Red Box", each separated by a blank line.
            string conditonsText = "> " + carcondition[0] + " Yellow Box" + "\n\n" + "> " + carcondition[1] + " Blue Box" + "\n\n" + "> " + carcondition[2] + " Red Box";
            unlockConditionsText.text = conditonsText;
            // Uses the same blank-line separators in the same colour order, so each collected
            // total lines up with its requirement row in the other text mesh.
            string boxCollected = CarSetupData.getTotalBoxes("Yellow") + "\n\n" + CarSetupData.getTotalBoxes("Blue") + "\n\n" + CarSetupData.getTotalBoxes("Red");
            boxCollectedText.text = boxCollected;
            runOnce = true;
        }
        if (unlockCarDialog.isOnScreen == false && runOnce == true)
        {
            runOnce = false;
        }

	}

    /// <summary>
    /// Returns a new three-element array of yellow, blue and red box counts. Matching is exact and
    /// case-sensitive. A name not in the chain returns {0, 0, 0}, the same as Car_Peugeot_207 and
    /// Car_Porsche911_WHITE, and a null name throws on Equals.
    /// </summary>
    public static int[] GetCarUnlockCondition(string carName)
    {
        int[] carcondition = new int[3];
        if (carName.Equals("Car_Peugeot_207"))
        {
            carcondition[0] = 0;
            carcondition[1] = 0;
            carcondition[2] = 0;
        }
        else if (carName.Equals("Car_FordFiestaRS"))
        {
            carcondition[0] = 20;
            carcondition[1] = 5;
            carcondition[2] = 0;
        }
        else if (carName.Equals("Car_MitsubishiEvo"))
        {
            carcondition[0] = 30;
            carcondition[1] = 20;
            carcondition[2] = 0;
        }
        else if (carName.Equals("Car_SubaruWRX"))
        {
            carcondition[0] = 40;
            carcondition[1] = 30;
            carcondition[2] = 5;
        }
        else if (carName.Equals("Car_Camaro"))
        {
            carcondition[0] = 50;
            carcondition[1] = 20;
            carcondition[2] = 10;
        }
        else if (carName.Equals("Car_Porsche911_RWD"))
        {
            carcondition[0] = 60;
            carcondition[1] = 40;
            carcondition[2] = 15;
        }
        else if (carName.Equals("Car_FerrariCalifornia"))
        {
            carcondition[0] = 70;
            carcondition[1] = 20;
            carcondition[2] = 10;
        }
        else if (carName.Equals("Car_AMG_SLS"))
        {
            carcondition[0] = 80;
            carcondition[1] = 25;
            carcondition[2] = 20;
        }
        else if (carName.Equals("Car_Porsche911_AWD"))
        {
            carcondition[0] = 85;
            carcondition[1] = 30;
            carcondition[2] = 25;
        }
        else if (carName.Equals("Car_AstonRapide"))
        {
            carcondition[0] = 90;
            carcondition[1] = 40;
            carcondition[2] = 30;
        }
        else if (carName.Equals("Car_Mercedes_CLK"))
        {
            carcondition[0] = 95;
            carcondition[1] = 50;
            carcondition[2] = 40;
        }
        else if (carName.Equals("Car_Aventador"))
        {
            carcondition[0] = 100;
            carcondition[1] = 80;
            carcondition[2] = 70;
        }
        else if (carName.Equals("Car_F1_HRT"))
        {
            carcondition[0] = 100;
            carcondition[1] = 90;
            carcondition[2] = 90;
        }
        else if (carName.Equals("Car_F1_REDDULL"))
        {
            carcondition[0] = 100;
            carcondition[1] = 100;
            carcondition[2] = 100;
        }
        else if (carName.Equals("Car_Porsche911_WHITE"))
        {
            carcondition[0] = 0;
            carcondition[1] = 0;
            carcondition[2] = 0;
        }
        
        
        return carcondition;
    }
}
