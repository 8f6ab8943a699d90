using UnityEngine;

public class ScoreBoard : MonoBehaviour {
  /// <summary>
  /// No code shown reads this field.
  /// </summary>
  public string pos;

  void Start () {
  }
}
