/*
 * Buys the parent BallSlot's ball with points. If totalPoints covers the price, it records the
 * purchase and deducts the price. It then equips the ball, refreshes the store, saves and logs the
 * sale. Otherwise it shows a no-money message.
 */
using UnityEngine;

public class BuyBall : RegularButton {

	public override void ButtonReleased (string mTag)
	{
		
		BallSlot bs = this.transform.parent.GetComponent<BallSlot>();
		
		// E.g. with 1200 points and a price of 1000, the buy goes through and leaves 200.
		if(GameController.totalPoints >= bs.price){
			
			GameController.Buy(bs.ballId);
			GameController.totalPoints -= bs.price;
			
			if(!GameController.currentBalls.Contains(bs.ballId))
				GameController.currentBalls.Add(bs.ballId);
			
			StoreController sc = GameObject.Find("StoreController").GetComponent<StoreController>();
			sc.SelectBalls();
			
			GameController.Persist();
			 
			AnalyticsController.trackEvent("store","coin-sales",bs.ballId,1);
			
		} else {
			string messageName = "NoMoneyMessage";
			// The lookup by name stops repeated presses from stacking several messages.
			if(GameObject.Find(messageName)==null){
				GameObject obj = Instantiate(Resources.Load("Prefabs/NoMoneyMessage")) as GameObject;
				obj.name = messageName;
			}
			Debug.Log("Dont have enough points");
		}
	}
}
