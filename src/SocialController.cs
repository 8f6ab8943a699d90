using UnityEngine;
using Prime31;

public class SocialController : MonoBehaviour {

  public static void ShareTwitter() {
    Twitter.PostUpdate(ScoreMessage());
  }

  public static void ShareFacebook() {
    Facebook.PostMessage(ScoreMessage());
  }

  static string ScoreMessage() {
    return "I scored " + GameController.session.score + " points with my free kicks!";
  }
}
