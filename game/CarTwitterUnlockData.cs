/*
 * Unlocks Car_Camaro when the app regains focus while the DialogUnlockTwitterCar on this
 * GameObject is showing and ButtonSocials.twitterOpenCount is at least 2. It then refreshes car
 * locks, hides the dialog and unlocks the matching achievement.
 */
using UnityEngine;

public class CarTwitterUnlockData : MonoBehaviour 
{

    DialogUnlockTwitterCar unlockCarDialog;

    bool runOnce = false;

	void Awake () {
        unlockCarDialog = gameObject.GetComponent<DialogUnlockTwitterCar>();
    }

	void Start () {

	}
	
	void LateUpdate () {

	}
    void OnApplicationFocus(bool hasFocus)
    {
        if (!unlockCarDialog.isOnScreen)
            return;
        else
        {
            if(hasFocus && ButtonSocials.twitterOpenCount >=2)
            {
                CarSetupData.unlockCar("Car_Camaro");
                // GameObject.Find returns null when no object has this name, so both A_HUDmain and
                // SceneManager must be in the loaded scene.
                GameObject hudMgrGO = GameObject.Find("A_HUDmain");
                hudMgrGO.BroadcastMessage("updateCarLock");
                SceneManagerMain sm = GameObject.Find("SceneManager").GetComponent<SceneManagerMain>();
                sm.HideTwitterCarUnlockDialog();
                GameManager.Instance.UnlockAchievement(GameIds.GetAchUnlockCarId("Car_Camaro"));
            }
        }
    }
    public static int[] GetTwitterCarUnlockCondition(string carName)
    {
        // Any name other than Car_Camaro returns {0, 0}.
        int[] carcondition = new int[2];

        if (carName.Equals("Car_Camaro"))
        {
            carcondition[0] = 25;
            carcondition[1] = 20;
        }
        
        return carcondition;
    }
}
