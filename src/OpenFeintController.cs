/*
 * Keeps one OpenFeint wrapper for the whole app and skips every OpenFeint call when running in the
 * editor. Awake keeps the first instance across scene loads and destroys the game object of any
 * later duplicate. Start creates the shared facade and initializes it unless the user is already
 * logged in or it is already initialized. The other static methods use the shared openFeint field,
 * so Start must run before they are called.
 */
using UnityEngine;
using Weldeza;

public class OpenFeintController : MonoBehaviour {
  public static string PenaltyLeaderboard = "1163117";
  public static string FreeLeaderboard = "1163127";

  private const string appName = "Kick-a-Lot";
  private const string key    = "YOUR_OPENFEINT_KEY";
  private const string secret  = "YOUR_OPENFEINT_SECRET";
  private const string id      = "YOUR_OPENFEINT_APP_ID";

  public static OpenFeintFacade openFeint;
  private static OpenFeintController instance;

  void Awake() {
    if (instance == null) {
      instance = this;
      DontDestroyOnLoad(this);
    } else {
      Destroy(gameObject);
    }
  }

  void Start () {
    openFeint = new OpenFeintFacade();

    Init();
  }

  public static void Init() {
    if (!Application.isEditor && ! openFeint.isUserLoggedIn() && !openFeint.isInitialized()) {
      Debug.Log("---- INIT OpenFeint ----");
      openFeint.Init(appName, key, secret, id, OrientationSupport.PORTRAIT);
    }
  }
    
  public static void UnlockAchievement(int achievement) {
    if (!Application.isEditor)
      openFeint.UnlockAchievement(achievement);
  }

  /// <summary>
  /// Scores are submitted only when the user is logged in; otherwise they are dropped.
  /// </summary>
  public static void ReportScore(int score, string leaderboard) {
    if (!Application.isEditor && openFeint.isUserLoggedIn())
      openFeint.SubmitScore(leaderboard, score);
  }
    
  public static void ViewDashboard() {
    if (!Application.isEditor)
      openFeint.OpenDashboard();
  }

  public static void ViewLeaderboard(string leaderboard) {
    if (!Application.isEditor)
      openFeint.LaunchDashboardWithLeaderboardID(leaderboard);
  }
}
