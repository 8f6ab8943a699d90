using UnityEngine;

public class MatchController : MonoBehaviour {
  public static bool isGameOver { get { return GameController.session.missed >= 3; } }

  /// <summary>
  /// Counts the round that ended: a goal scores 100 points, anything else is a miss. The next round
  /// reloads the level; after the third miss the score is banked and reported, once, since a game
  /// that is over counts no more rounds.
  /// </summary>
  public static void NextRound() {
    if (isGameOver) return;

    Session session = GameController.session;
    session.round++;

    if (GameObject.FindWithTag("Ball").GetComponent<Ball>().hitGoal) {
      session.goals++;
      session.score += 100;
    } else {
      session.missed++;
    }

    if (!isGameOver) {
      Application.LoadLevel("Gameplay");
      return;
    }

    GameController.totalPoints += session.score;
    GameController.Persist();

    string leaderboard = session.gameMode == "free" ? OpenFeintController.FreeLeaderboard : OpenFeintController.PenaltyLeaderboard;
    OpenFeintController.ReportScore(session.score, leaderboard);
    session.scoreSubmitted = true;
  }
}
