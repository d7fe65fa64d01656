/*
 * Shows store prices on four purchase buttons and starts a purchase when one is clicked. The
 * GameObject's own name picks the product ID, so UpdatePrices and Clicked hold the same name chain
 * and must stay in step. A name other than button_buy_p1 to button_buy_p4 does nothing in either.
 * The EG_OpenIAB component on the object named OpenIAB supplies both the price text and the
 * purchase call.
 */
using System;
using UnityEngine;

public class ButonBuyCar : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;

	private EG_OpenIAB openIAB;
	private FontManager fontManager;

	/// <summary>
	/// References are gathered in Awake because OnEnable runs before Start and needs uiButtonItem
	/// to subscribe.
	/// </summary>
	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
		openIAB = GameObject.Find("OpenIAB").GetComponent<EG_OpenIAB>();
	}

	// Use this for initialization
	void Start () {
		UpdatePrices();
	}
	
	/// <summary>
	/// Public so the labels can be refreshed later. An empty price string leaves the label's
	/// current text in place, so the authored text stays until a real price arrives.
	/// </summary>
	public void UpdatePrices()
	{
		if(name.Equals("button_buy_p1")) {
			string price = openIAB.GetSKUPrice("android.advance.pack");
			if(!price.Equals(String.Empty)){
				buttontext.text = price;
			}
		} else if(name.Equals("button_buy_p2")) {
			string price = openIAB.GetSKUPrice("android.race.pack");
			if(!price.Equals(String.Empty)){
				buttontext.text = price;
			}
		} else if(name.Equals("button_buy_p3")) {
			string price = openIAB.GetSKUPrice("android.all.pack");
			if(!price.Equals(String.Empty)){
				buttontext.text = price;
			}
		} else if(name.Equals("button_buy_p4")) {
			string price = openIAB.GetSKUPrice("android.bonus.pack");
			if(!price.Equals(String.Empty)){
				buttontext.text = price;
			}
		}
	}
	

	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Each enable adds one subscription that the matching OnDisable removes, so re-enabling the
	/// object does not stack handlers.
	/// </summary>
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
		if(name.Equals("button_buy_p1")) {
			openIAB.Purchase("android.advance.pack");
		} else if(name.Equals("button_buy_p2")) {
			openIAB.Purchase("android.race.pack");
		} else if(name.Equals("button_buy_p3")) {
			openIAB.Purchase("android.all.pack");
		} else if(name.Equals("button_buy_p4")) {
			openIAB.Purchase("android.bonus.pack");
		}
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}
