/// <summary>
/// Holds one match's counters, which all start at zero, along with the game mode; RestartButton
/// creates a new one to restart.
/// </summary>
public class Session {
  public int score;
  public int missed;
  public int round;
  public int goals;
  public string gameMode;
  public bool scoreSubmitted;

  public Session(string mode) {
    gameMode = mode;
    
    missed = 0;
    score = 0;
    round = 0;
    goals = 0;

    scoreSubmitted = false;
  }
}
