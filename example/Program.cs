// The start. It plays Unity's part: it makes the first scene's lasting objects, builds the
// "Gameplay" scene and the pause screen in code, and plays a match to the game over, a line a step.
using System;
using UnityEngine;

public class Program {
  public static void Start() {
    Screen.width = 480;
    Screen.height = 800;
    Host.sceneBuilder = Build;

    GameObject pauseScreen = new GameObject("PauseScreen");
    new GameObject("ResumeButton").AddComponent<ResumeButton>().transform.parent = pauseScreen.transform;
    new GameObject("RestartButton").AddComponent<RestartButton>().transform.parent = pauseScreen.transform;
    new GameObject("ExitButton").AddComponent<ExitButton>().transform.parent = pauseScreen.transform;
    Host.Prefab("Prefabs/PauseScreen", pauseScreen);

    new GameObject("GameController").AddComponent<GameController>();
    new GameObject("OpenFeintController").AddComponent<OpenFeintController>();
    Application.LoadLevel("Gameplay");
  }

  static void Build(string level) {
    if (level != "Gameplay") return;

    new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

    GameObject ball = GameObject.CreatePrimitive(PrimitiveType.Sphere);
    ball.tag = "Ball";
    ball.AddComponent<Rigidbody>();
    ball.AddComponent<AudioSource>();
    ball.AddComponent<Ball>();

    new GameObject("Boundary").AddComponent<Boundary>();
    new GameObject("Post").AddComponent<Post>();
    new GameObject("PostSound").AddComponent<AudioSource>();
    foreach (string net in new[] { "GoalBackNet", "GoalLeftNet", "GoalRightNet", "TopNet" })
      new GameObject(net).AddComponent<InteractiveCloth>();
    GameObject.CreatePrimitive(PrimitiveType.Plane).AddComponent<PauseButton>();
    new GameObject("MatchController").AddComponent<MatchController>();
  }

  public static Ball CurrentBall() { return GameObject.FindWithTag("Ball").GetComponent<Ball>(); }

  public static void HitBoundary() { GameObject.Find("Boundary").SendMessage("OnTriggerEnter", CurrentBall().GetComponent<Collider>()); }

  public static void HitPost() { GameObject.Find("Post").SendMessage("OnCollisionEnter", new Collision()); }

  /// A GUI click in the middle of a button's own rectangle, and the frame that reads it.
  public static void Click(float x, float y) {
    Host.Click(x, y);
    Host.Frame(0.02f);
  }

  public static void ClickPause() { Click(65, Screen.height - 35); }
  public static void ClickResume() { Click(Screen.width / 2 + 82, Screen.height / 2 - 38); }
  public static void ClickRestart() { Click(Screen.width / 2 - 62, Screen.height / 2 - 38); }
  public static void ClickExit() { Click(Screen.width - 58, Screen.height - 33); }

  static void Main() {
    Start();
    Host.Frame(0.02f);
    Print("start");

    CurrentBall().Kick(new Vector3(0, 0.2f, 1));
    Print("kick");
    CurrentBall().rigidbody.Sleep();
    Host.Frame(0.02f);
    Print("the ball comes to rest");

    Host.Frame(0.02f);
    CurrentBall().Kick(new Vector3(0.3f, 0.2f, 1));
    Print("kick");
    HitBoundary();
    Print("the ball crosses the boundary");

    Host.Frame(0.02f);
    ClickPause();
    Print("pause");
    ClickResume();
    Print("resume");

    CurrentBall().Kick(new Vector3(-0.3f, 0.1f, 1));
    Print("kick");
    HitPost();
    Print("the ball hits the post");
    Host.Frame(3);
    Print("3 s later");
  }

  static void Print(string step) {
    Session s = GameController.session;
    int recorded;
    bool onBoard = OpenFeintController.openFeint.scores.TryGetValue(OpenFeintController.PenaltyLeaderboard, out recorded);
    Console.WriteLine(step + ": round " + s.round + ", goals " + s.goals + ", misses " + s.missed + ", score " + s.score
      + ", paused " + (Time.timeScale == 0) + ", game over " + MatchController.isGameOver
      + ", points banked " + GameController.totalPoints
      + ", penalty leaderboard " + (onBoard ? recorded.ToString() : "none"));
  }
}
