/*
 * Maps itemId to a store product id and a callback method name. It then shows a loading overlay
 * and starts a purchase whose result is addressed to the GameObject named "Billing".
 */
using UnityEngine;

public class BuyWithMoney : RegularButton {
	
	public float charge;
	public string itemId;

	public override void ButtonPressed (string mTag)
	{
		
	}
	
	public override void ButtonReleased (string mTag)
	{
		
		string callback = string.Empty;
		string product  = string.Empty;
		
		if(itemId==Id.Pack1){
			callback = "CallbackPurchaseP1";
			product  = "unmanaged.goldpack1";
		} else if(itemId==Id.Pack2){
			callback = "CallbackPurchaseP2";
			product  = "unmanaged.goldpack2";
		} else if(itemId==Id.Pack3){
			callback = "CallbackPurchaseP3";
			product  = "unmanaged.goldpack3";
		}
		
		Debug.Log("Using: "+callback);
		// An unknown itemId leaves both strings empty, so no overlay appears and nothing is
		// bought.
		if(callback != string.Empty && product != string.Empty){
			GameObject obj = Instantiate(Resources.Load("Prefabs/LoadingStore")) as GameObject;
			// The name lets BillingHandler.AfterBuy find and destroy the overlay.
			obj.name = "LoadingStore";
			
			BillingController.PurchaseItem(product,"Billing",callback);
		}
	}
}
