/*
 * Draws a 55-pixel textured button near the bottom-right corner. A click returns to MainMenu only
 * while time is stopped, and it restores normal time first.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	
	public Texture btnTexture;
	
	void OnGUI() 
	{
		if (GUI.Button(new Rect(Screen.width - 85, Screen.height - 60, 55, 55), btnTexture, GUI.skin.label)) 
		{
			if(Time.timeScale == 0)
			{
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
			}
		}
	}

}
