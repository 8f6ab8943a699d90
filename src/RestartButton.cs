/*
 * Draws a restart button that acts only while paused: it restarts time, starts a new Session in
 * the same game mode and reloads Gameplay.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {
  public Texture btnTexture;

  void OnGUI() {

    if(GUI.Button(new Rect(Screen.width / 2 - 125,Screen.height / 2 - 100, 125,125), btnTexture, GUI.skin.label)) {

      if (Time.timeScale == 0) {
        Time.timeScale = 1; // Start the physics
        GameController.session = new Session(GameController.session.gameMode);
        Application.LoadLevel("Gameplay");
      }
    }
  }
}
