/*
 * Destroys player shots tagged PlayerBolt or PlayerBoltFollow that enter this trigger; other
 * objects pass untouched.
 */
using UnityEngine;

public class DestroyPlayerBolt : MonoBehaviour
{
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "PlayerBolt" || other.gameObject.tag == "PlayerBoltFollow") {
			Destroy (other.gameObject);
		}
	}
}
