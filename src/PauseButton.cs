/*
 * Draws a pause button during active play. Pressing it sets timeScale to zero, turns off the four
 * goal-net cloths, hides this object's renderer and spawns the PauseScreen prefab.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
  public Texture btnTexture;

  void OnGUI() {

    // The button shows only while time is running and the match is not over, so it disappears once
    // the game is paused.
    if(Time.timeScale != 0 && MatchController.isGameOver == false) {

      if( GUI.Button(new Rect(30, Screen.height - 70, 70,70), btnTexture, GUI.skin.label)) {

        Debug.Log("Pause");
        Time.timeScale = 0; // Stop the physics

        GameObject.Find("GoalBackNet").GetComponent<InteractiveCloth>().enabled = false;
        GameObject.Find("GoalLeftNet").GetComponent<InteractiveCloth>().enabled = false;
        GameObject.Find("GoalRightNet").GetComponent<InteractiveCloth>().enabled = false;
        GameObject.Find("TopNet").GetComponent<InteractiveCloth>().enabled = false;

        renderer.enabled = false;

        GameObject pauseScreen = Instantiate(Resources.Load("Prefabs/PauseScreen")) as GameObject;
        pauseScreen.name = "PauseScreen";
            
      }
    }
  }
}
