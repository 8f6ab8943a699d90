/*
 * Shows "+points" in the sprite font and scales it up to 1.8 times over one second with iTween,
 * then destroys the object.
 */
using System.Collections;
using UnityEngine;

public class PointsAlert : MonoBehaviour {
  public int points;
  
  void Start() {
    GetComponent<exSpriteFont>().text = "+" + points;

    Hashtable args = new Hashtable();
    args.Add("scale", transform.localScale * 1.8f);
    args.Add("time", 1f);
    args.Add("oncomplete", "DestroyAlert");
    
    iTween.ScaleTo(gameObject, args);
  }

  void DestroyAlert() {
    Destroy(gameObject);
  }
}
