using UnityEngine; 

public class RateBoard : MonoBehaviour {
  /// <summary>
  /// Removes the rate prompt once rateStatus is positive, for example after RateButton sets it to
  /// 1.
  /// </summary>
  void Start() {
    if (GameController.rateStatus > 0)
      Destroy(gameObject);
  }
  
  void Update() {}
}
