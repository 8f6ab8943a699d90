/*
 * At start on iPad models, the left board moves 50 units along +x and the right board 18 units
 * along −x. Any other side value or device leaves the board in place.
 */
using UnityEngine;

public class Boards : MonoBehaviour {

	public string side;
	
	// Use this for initialization
	void Start () {
		if(side == "left" && iPhoneSettings.model.Contains("iPad"))
		{
			transform.position = new Vector3(transform.position.x + 50, transform.position.y,transform.position.z);
		}
		else if(side == "right" && iPhoneSettings.model.Contains("iPad"))
		{
			transform.position = new Vector3(transform.position.x - 18, transform.position.y,transform.position.z);
		}
	}
}
