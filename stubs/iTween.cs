// Stand-in for the iTween plug-in: ShakePosition and ScaleTo, done over the engine stand-in's frames;
// "oncomplete" is sent to the object when the tween ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
  static Random random = new Random();
  Vector3 from, to, shake;
  float time, elapsed;
  bool shaking;
  string oncomplete;

  public static void ShakePosition(GameObject target, Vector3 amount, float time) {
    iTween tween = target.AddComponent<iTween>();
    tween.from = target.transform.position;
    tween.shake = amount;
    tween.time = time;
    tween.shaking = true;
  }

  public static void ScaleTo(GameObject target, Hashtable args) {
    iTween tween = target.AddComponent<iTween>();
    tween.from = target.transform.localScale;
    tween.to = (Vector3)args["scale"];
    tween.time = (float)args["time"];
    tween.oncomplete = (string)args["oncomplete"];
  }

  void Update() {
    elapsed += Time.deltaTime;
    float done = Math.Min(elapsed / time, 1);
    if (shaking)
      transform.position = from + shake * ((1 - done) * (float)(random.NextDouble() * 2 - 1));
    else
      transform.localScale = from + (to - from) * done;
    if (done < 1) return;
    Destroy(this);
    if (oncomplete != null) SendMessage(oncomplete);
  }
}
