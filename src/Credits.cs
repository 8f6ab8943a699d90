using UnityEngine;

public class Credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AnalyticsController.trackPageView("kick-a-lot/credits");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is also the Android back key.
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameController.GoBack();
		}
	}
}
