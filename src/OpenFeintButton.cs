/*
 * A RegularButton that forces itself enabled and visible, and opens the OpenFeint dashboard on
 * release.
 */
using UnityEngine;

public class OpenFeintButton : RegularButton {
  
  void Awake() {
    isEnabled = true;
    gameObject.renderer.enabled = true;
  }

  public override void ButtonPressed(string mTag) {}

  public override void ButtonReleased(string mTag) {
    OpenFeintController.ViewDashboard();
  }
}
