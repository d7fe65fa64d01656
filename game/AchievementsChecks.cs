/*
 * Polls progress-based achievements on a slow frame timer and tracks the best jump height every
 * frame, in any level except MainScene. Car unlock checks run only in MainCity, while the mileage
 * checks run in every level that is polled. A new best jump is saved and posted to the
 * leaderboard.
 */
using UnityEngine;

public class AchievementsChecks : MonoBehaviour
{

	CarSetupInit carInit;
	float  carHighJump = 0.0f;
	/// <summary>
	/// Counts down from 460, and the checks run when it reaches 0, so they fire once every 461
	/// LateUpdate calls.
	/// </summary>
	int  achPollCount = 460;
	
	void Awake ()
	{
		carInit = GameObject.Find ("CarSetupInit").GetComponent <CarSetupInit>();
	}
	
	void OnApplicationFocus (bool focusStatus)
	{
		if (!focusStatus) {	
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		carHighJump = CarSetupData.getCarHighJump ();
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
	
		if(Application.loadedLevelName.Equals("MainScene"))
			return;		
		
		if (achPollCount == 0) {		
			if (Application.loadedLevelName.Equals ("MainCity")) {
				UnlockCarAchievementCheck ();
			}			
						
			AnyCarMilageAchievementCheck ();
			Car15KMilageAchievementCheck ();
		
			achPollCount = 460;
		} else {
			achPollCount--;
		}
		
		HighJumpUpdate ();
		
	}
		
	void UnlockCarAchievementCheck ()
	{
		for (int i = 0; i < CarSetupData.CarNames.Length; i++) {	
			bool isUnlocked = false;
			
			if (CarSetupData.IsBonusCar1 (CarSetupData.CarNames [i])) {
				isUnlocked = CarSetupData.unlockCarMilageCheck (CarSetupData.CarNames [i]);					
			} else if (CarSetupData.IsBonusCar2 (CarSetupData.CarNames [i])) {
					// Cars of the second bonus kind never earn an unlock achievement here.
					isUnlocked = false;	
			} else {
				isUnlocked = CarSetupData.unlockCarBoxCheck (CarSetupData.CarNames [i]);
			}
			
			if (isUnlocked) {
				GameManager.Instance.UnlockAchievement (GameIds.GetAchUnlockCarId (CarSetupData.CarNames[i]));
			}			
		}
	}
	
	void AnyCarMilageAchievementCheck ()
	{
		string achID = GameIds.GetAchAnyMilageId (CarSetupData.carTotalMiles);
		// An empty id is treated as no achievement to unlock.
		if (!achID.Equals (string.Empty)) {
			GameManager.Instance.UnlockAchievement (achID);
		}
	}
	
	void Car15KMilageAchievementCheck ()
	{
		string achID = GameIds.GetAchCar15KMilageId (CarSetupData.selectedCar, CarSetupData.carTotalMiles);
		if (!achID.Equals (string.Empty)) {
			GameManager.Instance.UnlockAchievement (achID);
		}
	}
	
	void HighJumpUpdate ()
	{
		// Reads the jump distance only while the car reports its wheels on the ground.
		if (carInit.carControl.isWheelsOnGround) {
			
			float newHighJumpM = carInit.carControl.jumpYDistance;
			
			if (newHighJumpM > carHighJump) {
				Debug.Log ("newHighJumpM " + newHighJumpM);
				carHighJump = newHighJumpM;
				CarSetupData.saveCarHighJump (carHighJump);
				GameManager.Instance.PostToLeaderboardHighJump (GameIds.LB_HighJump, carHighJump);
			}
		}
	}
}
