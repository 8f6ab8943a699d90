/*
 * Shows and hides a banner ad on Android by calling a Java plugin class with the current Unity
 * activity. A static flag makes repeated ShowAd or HideAd calls no-ops, so the calls must
 * alternate. In the editor neither method does anything.
 */
using UnityEngine;

public class AdMobController : MonoBehaviour {

	public enum Gravity { Bottom = 80, Center = 17, Left = 3, Right = 5, Top = 48 }
	private const string PublisherID = "YOUR_ADMOB_PUBLISHER_ID";
	private const int DefaultGravity = 49;
	
	/// <summary>
	/// Static, so it is shared by every caller and survives scene loads; only ShowAd and HideAd
	/// change it.
	/// </summary>
	private static bool isShowingAds = false;
	
	public static void ShowAd () {
		if(!isShowingAds && !Application.isEditor){
			var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = up.GetStatic<AndroidJavaObject>("currentActivity");
			
			var ic = new AndroidJavaClass("com.callebex.unityadmob.UnityAdmob");
			ic.CallStatic("showAd",jo,PublisherID,DefaultGravity);
			
			isShowingAds = true;
		}
	}
	
	public static void HideAd(){
		if(isShowingAds && !Application.isEditor){
			var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = up.GetStatic<AndroidJavaObject>("currentActivity");
			
			var ic = new AndroidJavaClass("com.callebex.unityadmob.UnityAdmob");
			ic.CallStatic("hideAd",jo);
			
			isShowingAds = false;
		}
	}
}
