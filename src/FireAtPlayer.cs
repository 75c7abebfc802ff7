/*
 * Alternates five seconds of firing with five seconds of rest, aiming at the player.
 */
using UnityEngine;
using System.Collections;

public class FireAtPlayer : MonoBehaviour
{
	private bool fire;
	public GameObject FireObject;
	public GameObject player;
	float sec = 5f;

	IEnumerator FirePlayer()
	{
		while(true)
		{
			fire = true;
			yield return new WaitForSeconds(sec);
			fire = false;
			yield return new WaitForSeconds(sec);
		}
	}
	void Start(){
		StartCoroutine (FirePlayer ());
	}
	void Update(){

		Vector3 targetPosition = player.transform.position;
		transform.LookAt (targetPosition);
		if(fire == true)
		{
			// While firing, one FireObject is created every frame, so the shot rate follows the
			// frame rate.
			Instantiate (FireObject, transform.position, transform.rotation);
		}
	}
}
