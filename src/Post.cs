/*
 * Every collision with the post plays the PostSound audio and starts its own three-second delay
 * before calling the next round.
 */
using System.Collections;
using UnityEngine;

public class Post : MonoBehaviour {
  void OnCollisionEnter(Collision collision) {
    AudioSource sound = GameObject.Find("PostSound").GetComponent<AudioSource>();
    if (sound) 
      sound.Play();

    StartCoroutine(CallNextRound());
  }

  IEnumerator CallNextRound() {
    yield return new WaitForSeconds(3);

    MatchController.NextRound();
  }
}
