using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
  private const string trackerId = "YOUR_ANALYTICS_TRACKER_ID";

  public static Stack<string> scenesStack = new Stack<string>();
  public static Session session = new Session("penalty");
  public static int totalPoints;
  public static bool adsDisabled;
  public static int rateStatus;
  public static List<string> currentBalls;
  public static List<string> ownedBalls;

  private static GameController instance;

  /// <summary>
  /// Keeps a single instance across scene loads, like OpenFeintController, and loads the saved
  /// state; the first run owns and equips the default ball.
  /// </summary>
  void Awake() {
    if (instance != null) {
      Destroy(gameObject);
      return;
    }
    instance = this;
    DontDestroyOnLoad(this);

    totalPoints = Prefs.GetInt(Prefs.TotalPointsKey);
    currentBalls = Prefs.GetStringList(Prefs.CurrentBallsKey);
    ownedBalls = Prefs.GetStringList(Prefs.OwnedBallsKey);
    adsDisabled = Prefs.GetBool(Prefs.AdsDisabled);
    rateStatus = Prefs.GetInt(Prefs.RateStatus);

    if (!Prefs.GetBool(Prefs.IsStartedKey)) {
      currentBalls = new List<string>();
      currentBalls.Add(Ball.DefaultBall);
      ownedBalls = new List<string>(currentBalls);
      Persist();
    }

    AnalyticsController.startTracker(trackerId);

    if (!adsDisabled)
      AdMobController.ShowAd();
  }

  public static void Persist() {
    Prefs.SetInt(Prefs.TotalPointsKey, totalPoints);
    Prefs.SetStringList(Prefs.CurrentBallsKey, currentBalls);
    Prefs.SetStringList(Prefs.OwnedBallsKey, ownedBalls);
    Prefs.SetBool(Prefs.AdsDisabled, adsDisabled);
    Prefs.SetInt(Prefs.RateStatus, rateStatus);
    Prefs.SetBool(Prefs.IsStartedKey, true);
  }

  public static void Buy(string ballId) {
    ownedBalls.Add(ballId);
  }

  public static void GoBack() {
    Application.LoadLevel(scenesStack.Pop());
  }
}
