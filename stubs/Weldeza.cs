// Stand-in for the OpenFeint plug-in (Weldeza's facade of the sign-in and leaderboard service):
// Init logs the player in; scores, achievements and what the dashboard opens are recorded.
using System.Collections.Generic;

namespace Weldeza {
  public enum OrientationSupport { PORTRAIT, LANDSCAPE }

  public class OpenFeintFacade {
    public int inits;
    public Dictionary<string, int> scores = new Dictionary<string, int>();
    public List<int> achievements = new List<int>();
    public string openDashboard;

    public void Init(string appName, string key, string secret, string id, OrientationSupport orientation) { inits++; }
    public bool isInitialized() { return inits > 0; }
    public bool isUserLoggedIn() { return inits > 0; }
    public void SubmitScore(string leaderboard, int score) { scores[leaderboard] = score; }
    public void UnlockAchievement(int achievement) { achievements.Add(achievement); }
    public void OpenDashboard() { openDashboard = "dashboard"; }
    public void LaunchDashboardWithLeaderboardID(string leaderboard) { openDashboard = leaderboard; }
  }
}
