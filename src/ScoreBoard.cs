using UnityEngine;

public class ScoreBoard : MonoBehaviour {
  /// <summary>
  /// Nothing reads this field.
  /// </summary>
  public string pos;

  void Start () {
  }
}
