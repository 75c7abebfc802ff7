/*
 * Drifts a pickup with a random sideways push toward the screen centre and a random forward speed,
 * both renewed every maneuverTime seconds. It also schedules item boxes to vanish.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EvasiveManeuverItems : MonoBehaviour
{
	public float speed=1, lifeLength;
	private float targetManeuver, newDirection;
	public Vector2 maneuverTime = new Vector2(2,3);
	public Vector2 directionRange = new Vector2(-1,1);

	private void Start ()
	{
		StartCoroutine (Evade());
	}

	private IEnumerator Evade()
	{
		while(true)
		{
			// -Sign(x) points toward x = 0; with speed 1 the range is 1 to 1, so the push is
			// always 1.
			targetManeuver = UnityEngine.Random.Range(1,speed) * -Mathf.Sign(transform.position.x);
			newDirection = UnityEngine.Random.Range(directionRange.x,directionRange.y); 
			yield return new WaitForSeconds (UnityEngine.Random.Range (maneuverTime.x, maneuverTime.y));
		}
	}
	void FixedUpdate ()
	{	
		// Velocity x moves toward the target by Time.deltaTime each step, about one unit per
		// second each second.
		float newManeuver = Mathf.MoveTowards(GetComponent<Rigidbody>().velocity.x, targetManeuver,  Time.deltaTime);

		GetComponent<Rigidbody>().velocity = new Vector3 (newManeuver, 0.0f, newDirection);

		//DESTROY ITEMS AT LIFELENGTH TIME
		GameObject[] items = GameObject.FindGameObjectsWithTag("OptionBox");

		// Every step schedules every object tagged OptionBox for destruction lifeLength seconds
		// later.
		foreach(var item in items){
			Destroy(item, lifeLength);	
		}
	}
}
