/*
 * Receives purchase results for the three point packs. On "RESULT_OK" each pack adds its points
 * (1000, 7000 or 20000), logs the sale and turns off ads. Whatever the result, AfterBuy removes
 * the LoadingStore overlay and saves state.
 */
using UnityEngine;

public class BillingHandler : MonoBehaviour {

	public void CallbackPurchaseP1(string msg)
	{
		if(msg=="RESULT_OK")
		{
			GameController.totalPoints += 1000;
			AnalyticsController.trackEvent("store","money-sales","pack1",1);
			GameController.adsDisabled = true;
		}
		AfterBuy();
	}
	
	public void CallbackPurchaseP2(string msg)
	{
		if(msg=="RESULT_OK")
		{
			GameController.totalPoints += 7000;
			AnalyticsController.trackEvent("store","money-sales","pack2",1);
			GameController.adsDisabled = true;
		}
		AfterBuy();
	}
	
	public void CallbackPurchaseP3(string msg)
	{
		if(msg=="RESULT_OK")
		{
			GameController.totalPoints += 20000;
			AnalyticsController.trackEvent("store","money-sales","pack3",1);
			GameController.adsDisabled = true;
		}
		AfterBuy();
	}
	
	public void AfterBuy()
	{
		Destroy(GameObject.Find("LoadingStore"));
		GameController.Persist();
	}
}
