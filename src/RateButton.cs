/*
 * A RegularButton that, on release, logs an analytics page view, sets GameController.rateStatus to
 * 1 so later RateBoards remove themselves, and opens the store page.
 */
using UnityEngine;

public class RateButton : RegularButton {
  private string storeUrl = "market://details?id=com.teldenor.kickalot";
  
  public override void ButtonPressed(string mTag) {}
  
  public override void ButtonReleased(string mTag) {
    AnalyticsController.trackPageView("kick-a-lot/game-over/rate");
    
    GameController.rateStatus = 1;
    
    Debug.Log("Rate"); 

    Application.OpenURL(storeUrl);
  }
}
