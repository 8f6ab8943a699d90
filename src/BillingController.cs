/*
 * Starts an in-app purchase on Android through a Java billing plugin. It passes the current
 * activity, the product id, and the GameObject and method names that should receive the result.
 */
using UnityEngine;

public class BillingController : MonoBehaviour {

	public static void PurchaseItem(string productId, string callbackGameObject, string callbackMethod)
    {
        // In the editor no purchase starts, so no callback arrives.
        if (!Application.isEditor)
        {
            var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var jo = up.GetStatic<AndroidJavaObject>("currentActivity");

            var ji = new AndroidJavaClass("com.spark.billing.BillingPlugin");
            ji.CallStatic("purchaseItem", jo, productId, callbackGameObject, callbackMethod);
        }
    }
	
	/// <summary>
	/// Overload with no callback target; both names are passed as null.
	/// </summary>
	public static void PurchaseItem(string productId)
	{
		PurchaseItem(productId,null,null);
	}
}
