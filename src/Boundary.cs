/*
 * Trigger that ends the round when an object tagged Ball enters it. If waitToNextRound is set, it
 * does so after a five-second coroutine delay; otherwise it does so at once.
 */
using UnityEngine;
using System.Collections;

public class Boundary : MonoBehaviour {

    public bool waitToNextRound;

	void OnTriggerEnter (Collider collider){
        if (collider.tag == "Ball")
        {
            if (waitToNextRound)
            {
                StartCoroutine(Wait());
            }
            else
            {
                MatchController.NextRound();
            }
        }
    }

    IEnumerator Wait()
    {
        Debug.Log("waiting...");
        yield return new WaitForSeconds(5);
        MatchController.NextRound();
    }
}
