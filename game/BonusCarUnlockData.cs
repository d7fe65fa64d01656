/*
 * Fills a bonus-car unlock dialog with how far the player still has to drive in each of two
 * required cars, and shows those cars' images. LateUpdate watches the isOnScreen flag of the
 * DialogUnlockBonusCar on the same object. On the first frame the flag is true, it asks
 * GetCarUnlockCondition for the selected car's requirement, converts the distances when the unit
 * is not kph, and writes the text and sprites. The runOnce flag limits this to one fill per
 * showing and is cleared once the dialog leaves the screen, so the next opening refreshes the
 * figures.
 */
using UnityEngine;
using System;

public class BonusCarUnlockData : MonoBehaviour {

	public SpriteRenderer car1;
	public SpriteRenderer car2;
	public tk2dTextMesh driveConditions;
	
	/// <summary>
	/// Fetched from the same GameObject in Awake and read every LateUpdate, so this object must
	/// carry a DialogUnlockBonusCar.
	/// </summary>
	DialogUnlockBonusCar unlockBonusCarDialog;
	
	private PopulateCarList carsList;
	
	/// <summary>
	/// True from the fill until the dialog closes; it stops the text and sprites from being rebuilt
	/// every frame while the dialog is open.
	/// </summary>
	private bool runOnce;
	
	// Use this for initialization
	void Awake () {
		unlockBonusCarDialog = this.gameObject.GetComponent<DialogUnlockBonusCar>();
	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		
		if(unlockBonusCarDialog.isOnScreen && !runOnce)
		{	
			CarMilageData carMileData = GetCarUnlockCondition(CarSetupData.selectedCar);
			
			// Looked up by name at fill time, so the scrolling car list must exist in the scene
			// whenever the dialog opens; it supplies the sprite for each required car.
			PopulateCarList carsListInstance = GameObject.Find("CarScrollingList").GetComponent<PopulateCarList>();
			
			String measurementUnit = "km";
			
			
			int remainingCar1 = carMileData.remainingKm[0];
			int remainingCar2 = carMileData.remainingKm[1];
			
			// Any unit other than exactly kph shows miles, and both remaining figures are
			// converted and rounded to whole numbers.
			if(GameDataScript.selectedUnit.Equals("kph"))
			{
				measurementUnit = "km";	
			}else{
				measurementUnit = "mi";
				
				remainingCar1 = Mathf.RoundToInt(CarSetupData.convertKmToMiles(remainingCar1));
				remainingCar2 = Mathf.RoundToInt(CarSetupData.convertKmToMiles(remainingCar2));
			}
			
			// Each figure is followed by three line breaks, which space the two lines apart in the
			// text mesh.
			String messageStr = remainingCar1.ToString() + measurementUnit + " Remaining\n\n\n" + remainingCar2 + measurementUnit + " Remaining\n\n\n";
			
			driveConditions.text = messageStr;
			
			car1.sprite = carsListInstance.GetCarImage(carMileData.carsDriven[0]);	
			car2.sprite = carsListInstance.GetCarImage(carMileData.carsDriven[1]);
			
			
			runOnce = true;
		}
		
		if(!unlockBonusCarDialog.isOnScreen && runOnce)
		{
			runOnce = false;
		}
		
	}
	
	/// <summary>
	/// Each bonus car needs 3000 km in each of two named cars. For any other name the carsDriven
	/// entries stay null.
	/// </summary>
	public static CarMilageData GetCarUnlockCondition(String carName){
		
		CarMilageData milageData = new CarMilageData();
		
		if(carName.Equals("Car_xAgera"))
		{
			milageData.carsDriven[0] 	= "Car_FerrariCalifornia";
			milageData.carsDriven[1] 	= "Car_Mercedes_CLK";
			milageData.remainingKm[0]	= 3000;
			milageData.remainingKm[1]	= 3000;
		}else if(carName.Equals("Car_xGTR"))
		{
			milageData.carsDriven[0] 	= "Car_MitsubishiEvo";
			milageData.carsDriven[1] 	= "Car_SubaruWRX";
			milageData.remainingKm[0]	= 3000;
			milageData.remainingKm[1]	= 3000;
		}else if(carName.Equals("Car_xPorsche964"))
		{
			milageData.carsDriven[0] 	= "Car_Porsche911_RWD";
			milageData.carsDriven[1] 	= "Car_Porsche911_AWD";
			milageData.remainingKm[0]	= 3000;
			milageData.remainingKm[1]	= 3000;
		}else if(carName.Equals("Car_xGT40"))
		{
			milageData.carsDriven[0] 	= "Car_FordFiestaRS";
			milageData.carsDriven[1] 	= "Car_Camaro";
			milageData.remainingKm[0]	= 3000;
			milageData.remainingKm[1]	= 3000;
		}else if(carName.Equals("Car_xEtype"))
		{
			milageData.carsDriven[0] 	= "Car_Peugeot_207";
			milageData.carsDriven[1] 	= "Car_AstonRapide";
			milageData.remainingKm[0]	= 3000;
			milageData.remainingKm[1]	= 3000;
		}
		
		
		// The distance already driven is rounded and subtracted from the requirement, then floored
		// at zero. For example, 3000 required and 3125.6 driven gives 3000 - 3126 = -126, which
		// becomes 0.
		float car1Mile = CarSetupData.getCarMiles(milageData.carsDriven[0]);
		float car2Mile = CarSetupData.getCarMiles(milageData.carsDriven[1]);
		
		milageData.remainingKm[0] = milageData.remainingKm[0] - Mathf.RoundToInt(car1Mile);
		milageData.remainingKm[1] = milageData.remainingKm[1] - Mathf.RoundToInt(car2Mile);
		
		if(milageData.remainingKm[0] < 0)
		{
			milageData.remainingKm[0] = 0;	
		}
		
		if(milageData.remainingKm[1] < 0)
		{
			milageData.remainingKm[1] = 0;	
		}
		
		return milageData;
	}
}

public class CarMilageData {
	public String[] carsDriven = new String[2];
	public int[] remainingKm = new int[2];
}
