/*
 * A RegularButton whose release shares to Twitter or Facebook depending on the network string; any
 * other value does nothing.
 */
using UnityEngine;
using Prime31;

using Weldeza;

public class Share : RegularButton {
  public string network;

  #region MonoBehaviour
  void Awake() {}
  #endregion

  public override void ButtonReleased(string mTag) {
    if (network == "twitter") {
      SocialController.ShareTwitter();
    } else if (network == "facebook") {
      SocialController.ShareFacebook();
    }
  }
}
