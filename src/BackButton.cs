/*
 * On release, pops the previous scene name from GameController's scene stack and loads it;
 * pressing does nothing.
 */
using UnityEngine;

public class BackButton : RegularButton {

	public override void ButtonPressed(string mTag)
	{
	}

	public override void ButtonReleased (string mTag)
	{
		string prevLevel = GameController.scenesStack.Pop();
		Application.LoadLevel(prevLevel);
	}
}
