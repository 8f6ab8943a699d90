/*
 * Toggles whether the grandparent BallSlot's ball is equipped, showing or hiding the renderer of
 * the sibling EquipCheck.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipButton : RegularButton {

	public override void ButtonReleased (string mTag)
	{
		GameObject checker = this.transform.parent.Find("EquipCheck").gameObject;
		string ballId = this.transform.parent.parent.gameObject.GetComponent<BallSlot>().ballId;
		 
		// Unequipping is refused while this is the only equipped ball, so at least one ball always
		// stays in currentBalls.
		if(GameController.currentBalls.Contains(ballId) && GameController.currentBalls.Count>1){
			checker.renderer.enabled = false;
			GameController.currentBalls.Remove(ballId);
		} else if(!GameController.currentBalls.Contains(ballId)){
			checker.renderer.enabled = true;
			GameController.currentBalls.Add(ballId);
		} 
	}
}
