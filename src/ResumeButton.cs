/*
 * Draws a resume button that, while time is stopped, restarts time, turns the four goal-net cloths
 * back on and destroys its parent object.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour {
  public Texture btnTexture;

  void OnGUI() {

    if(GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 - 100, 125,125), btnTexture, GUI.skin.label)) {

      if (Time.timeScale == 0) {
        Time.timeScale = 1; // Start the physics
          
        GameObject.Find("GoalBackNet").GetComponent<InteractiveCloth>().enabled = true;
        GameObject.Find("GoalLeftNet").GetComponent<InteractiveCloth>().enabled = true;
        GameObject.Find("GoalRightNet").GetComponent<InteractiveCloth>().enabled = true;
        GameObject.Find("TopNet").GetComponent<InteractiveCloth>().enabled = true;

        // The parent is destroyed, not just this object, so the whole overlay holding this button
        // goes away.
        Destroy(transform.parent.gameObject);
      }
    }
  }
}
