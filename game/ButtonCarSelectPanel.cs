/*
 * One entry in the scrolling car list. Clicking it stores its carSelectionName as the selected car
 * in CarSetupData, asks CarSetupInit to instantiate that car, and broadcasts to the root whether
 * the lock button should show. LateUpdate keeps the frame colour matched to the shared selection:
 * yellow for the selected entry, grey for every other entry. updateCarLock is public and refreshes
 * the lock icon and isLocked from CarSetupData.
 */
using System;
using UnityEngine;

public class ButtonCarSelectPanel : MonoBehaviour
{
	/// <summary>
	/// Compared with CarSetupData.selectedCar and written into it on click.
	/// </summary>
	public string carSelectionName;
	public tk2dTextMesh carScreenName;
	public tk2dTextMesh carType;
	public tk2dTextMesh newText;
	
	public SpriteRenderer spriteRenderer;
	
	public SpriteRenderer lockImage;
	/// <summary>
	/// Set by updateCarLock and read by setLockButton.
	/// </summary>
	public bool isLocked;
	
	public Sprite twitterImage;

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	private CarSetupInit setupInit;
	private tk2dSlicedSprite tkSprite;

	private PopulateCarList carsList;

	void Awake()
	{


		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
		setupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		tkSprite = gameObject.GetComponentInChildren<tk2dSlicedSprite>();
		carsList = GameObject.Find("CarScrollingList").GetComponent<PopulateCarList>();
	}
	
	// Use this for initialization
	void Start () {
		// Only the entry matching the selected car scrolls the list to its own local x. The colour
		// check skips the scroll if LateUpdate has already turned the frame yellow.
		if(CarSetupData.selectedCar.Equals(carSelectionName)){
			if(!tkSprite.color.Equals(CarSetupData.colorYellow)){
				carsList.SetScrollPosition(transform.localPosition.x);
			}
		}
	
	}

	/// <summary>
	/// The colour is compared first so it is assigned only when it actually changes.
	/// </summary>
	void LateUpdate(){
		if(CarSetupData.selectedCar.Equals(carSelectionName)){
			if(!tkSprite.color.Equals(CarSetupData.colorYellow)){
				tkSprite.color = CarSetupData.colorYellow;
			}
		} else if(!CarSetupData.selectedCar.Equals(carSelectionName)){
			if(!tkSprite.color.Equals(CarSetupData.colorGrey)){
				tkSprite.color = CarSetupData.colorGrey;
			}
		}
	}

	/// <summary>
	/// Car_Peugeot_207 returns at once, so its isLocked and lock icon are left as they are. The
	/// lock lookup uses the GameObject name, not carSelectionName.
	/// </summary>
	public void updateCarLock()
	{
		if(carSelectionName.Equals("Car_Peugeot_207")){
			return;
		}
	
		isLocked = CarSetupData.getLockedCar(name);
	
		if(isLocked){
			lockImage.renderer.enabled = true;
			if(carSelectionName.Equals("Car_Camaro")){
				lockImage.sprite = twitterImage;
				lockImage.color = Color.white;
			}
		} else {
			// The newText label appears only when a visible lock icon is hidden. An entry whose
			// icon was already hidden does not show it.
			if(lockImage.renderer.enabled){
				lockImage.renderer.enabled = false;
				newText.gameObject.SetActive(true);
			}
		}
		
		if(CarSetupData.selectedCar.Equals(carSelectionName))
			setLockButton();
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
		CarSetupData.selectedCar = carSelectionName;
		setupInit.InstantiateCar(false);
		
		setLockButton();
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
	
	/// <summary>
	/// BroadcastMessage calls showCarLockButton or hideCarLockButton on components under the root
	/// object.
	/// </summary>
	public void setLockButton()
	{
		
		if(isLocked){
			transform.root.gameObject.BroadcastMessage("showCarLockButton");
		} else {
			transform.root.gameObject.BroadcastMessage("hideCarLockButton");
		}
	}
}
