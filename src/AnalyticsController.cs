/*
 * Forwards analytics calls to a static Java tracker class on Android. Only the first startTracker
 * call reaches Java; later calls are ignored.
 */
using UnityEngine;

public class AnalyticsController : MonoBehaviour {
	
	public static bool hasStarted = false;
	private static AndroidJavaClass jc;
	private static AndroidJavaObject jo;
	private static AndroidJavaClass ioInstance;
	
	public static void startTracker(string str)
	{
		if(!hasStarted){
			hasStarted = true;
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			ioInstance = new AndroidJavaClass("com.spark.UnityAnalytics.GAUnity");
			ioInstance.CallStatic("startTracker",str,jo);
		}
	}
	
	/// <summary>
	/// Requires startTracker to have run first, because ioInstance is assigned only there;
	/// trackPageView has the same precondition.
	/// </summary>
	public static int trackEvent(string ev, string action, string label, int val)
	{
		return ioInstance.CallStatic<int>("trackEvent",ev,action,label,val);
	}
	
	public static int trackPageView(string point)
	{
		return ioInstance.CallStatic<int>("trackPageView",point);
	}
}
