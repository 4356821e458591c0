// Stands in for the game's wrapper around the store billing SDKs (Google Play, Amazon): prints
// what it is asked. Every purchase stays unpaid: no credit is given and no success is reported.
using UnityEngine;

public class CrossIAP
{
	public static void Init(string licenseKey)
	{
		Debug.Log("CrossIAP.Init " + licenseKey);
	}

	public static void RequestProductData()
	{
		Debug.Log("CrossIAP.RequestProductData");
	}

	public static bool CanMakePayments()
	{
		Debug.Log("CrossIAP.CanMakePayments true");
		return true;
	}

	public static void PurchaseProduct(string productId, int quantity)
	{
		Debug.Log("CrossIAP.PurchaseProduct " + productId + " x" + quantity + ": unpaid");
	}
}
