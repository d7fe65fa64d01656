// Stand-in for the OpenIAB store client (EG_OpenIAB): no store prices, and every purchase comes back unpaid.
using System.Collections.Generic;
using UnityEngine;

public class EG_OpenIAB : MonoBehaviour {

	Dictionary<string, string> prices = new Dictionary<string, string>();

	// Empty while the store has given no price for sku.
	public string GetSKUPrice(string sku) {
		string price;
		return prices.TryGetValue(sku, out price) ? price : string.Empty;
	}

	// Only a test gives a price.
	public void SetSKUPrice(string sku, string price) {
		prices[sku] = price;
	}

	// No store here: the purchase is not paid and unlocks nothing.
	public void Purchase(string sku) {
		Debug.Log("Purchase " + sku + ": not paid");
		Host.Say("[purchase] " + sku + " not paid");
	}
}
