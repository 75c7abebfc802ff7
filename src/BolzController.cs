/*
 * Currency pickup. On player contact it adds bolzSm both to the game controller's count and to the
 * saved total, through the PrefGameInfo on the same object. It then plays its sound, hides and
 * removes itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BolzController : MonoBehaviour
{
	GameController gameController;
	PrefGameInfo prefGameInfo;
	int bolzSm = 10;

	// Use this for initialization
	void Start () {
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		prefGameInfo = gameObject.GetComponent<PrefGameInfo> ();
	}
	IEnumerator ItemFlash(){
		// GetComponentInChildren returns this object's own transform first, so the whole pickup
		// shrinks to nothing. Destroying it only after 0.8 s keeps the AudioSource playing.
		gameObject.GetComponentInChildren<Transform>().localScale = Vector3.zero;
		yield return new WaitForSeconds (0.8f);
		Destroy (gameObject);
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			gameController.SetBolzNum (bolzSm);
			UpdateBolzValue (bolzSm);
			gameObject.GetComponent<AudioSource> ().Play ();
			StartCoroutine (ItemFlash ());
		}
	}

	void UpdateBolzValue(int num){
		
		prefGameInfo.AddBolz (num);
		prefGameInfo.LoadPlayerInfo ();
	}
}
