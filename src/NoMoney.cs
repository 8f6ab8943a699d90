/*
 * Destroys its own game object five seconds after it starts.
 */
using System.Collections;
using UnityEngine; 

public class NoMoney : MonoBehaviour {
  void Start() {
    StartCoroutine(Dismiss());
  }

  IEnumerator Dismiss() {
    yield return new WaitForSeconds(5f);

    Destroy(gameObject);
  }
}
