/*
 * When run as a coroutine, Jump waits half a second, then uses iTween to shake each direct child
 * vertically by 15 units for 2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Crowds : MonoBehaviour {

	public IEnumerator Jump()
	{
		// wait file sound to start
		yield return new WaitForSeconds(0.5f);
		
		foreach(Transform t in transform){
			iTween.ShakePosition(t.gameObject, Vector3.up*15,2);
		}
	}
}
