/*
 * Destroys its own GameObject on Awake, so the button never appears; both press handlers are
 * empty.
 */
using UnityEngine;

public class GameCenterButton : RegularButton {
	
	void Awake()
	{
		DestroyImmediate(this.gameObject,true);
	}
	
	public override void ButtonPressed (string mTag)
	{
	}
	
	public override void ButtonReleased (string mTag)
	{
	}
	
}
