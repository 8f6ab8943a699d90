using UnityEngine;

public class BallSlot : MonoBehaviour {
	
	public string ballId;
	public int price;
	public string description;
	
	// Use this for initialization
	void Start () {
		// Needs a child named LabelPrice with an exSpriteFont; a price of 300 shows as "300 pts".
		transform.Find("LabelPrice").GetComponent<exSpriteFont>().text = price+" pts";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
