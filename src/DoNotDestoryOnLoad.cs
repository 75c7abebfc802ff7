/*
 * Keeps this GameObject alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DoNotDestoryOnLoad : MonoBehaviour {
	private void Awake() {
		DontDestroyOnLoad (transform.gameObject);
	}
}
