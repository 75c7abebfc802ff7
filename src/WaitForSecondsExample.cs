/*
 * Prints Time.time at start and again after a five-second wait, so the two values differ by about
 * five scaled seconds.
 */
using UnityEngine;
using System.Collections;

public class WaitForSecondsExample : MonoBehaviour {

	//	Coroutines can be stopped mid-execution using StopCoroutine() or StopAllCoroutines().
	void Start() {
		StartCoroutine (Example ());
	}

	IEnumerator Example() {
		print(Time.time);
		yield return new WaitForSeconds(5);
		print(Time.time);
	}
}
