// Stand-ins for the Android Java plug-ins, as C# classes of the Java classes' full names, which
// AndroidJavaClass finds by reflection: the Unity player, AdMob ads, Google Analytics and billing.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player {
  public class UnityPlayer {
    public static AndroidJavaObject currentActivity = new AndroidJavaObject();

    public static void UnitySendMessage(string objectName, string methodName, string message) {
      GameObject target = GameObject.Find(objectName);
      if (target) target.SendMessage(methodName, message);
    }
  }
}

namespace com.callebex.unityadmob {
  public class UnityAdmob {
    public static bool isShowing;
    public static void showAd(AndroidJavaObject activity, string publisherId, int gravity) { isShowing = true; }
    public static void hideAd(AndroidJavaObject activity) { isShowing = false; }
  }
}

namespace com.spark.UnityAnalytics {
  public class GAUnity {
    public static string trackerId;
    public static List<string> hits = new List<string>();

    public static void startTracker(string id, AndroidJavaObject activity) { trackerId = id; }

    public static int trackEvent(string category, string action, string label, int value) {
      hits.Add(category + "/" + action + "/" + label + "/" + value);
      return hits.Count;
    }

    public static int trackPageView(string page) {
      hits.Add(page);
      return hits.Count;
    }
  }
}

namespace com.spark.billing {
  /// Answers unpaid unless a test sets the answer; with no callback object there is no answer.
  public class BillingPlugin {
    public static string answer = "RESULT_USER_CANCELED";
    public static string product;

    public static void purchaseItem(AndroidJavaObject activity, string productId, string callbackObject, string callbackMethod) {
      product = productId;
      if (callbackObject != null) com.unity3d.player.UnityPlayer.UnitySendMessage(callbackObject, callbackMethod, answer);
    }
  }
}
