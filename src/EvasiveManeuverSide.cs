/*
 * Moves an enemy down the screen at one unit per second, dodges sideways toward the centre on a
 * timer, and stops its descent at holdPositionZ. Evade sets the sideways target. FixedUpdate eases
 * the velocity toward it, clamps the position inside boundary and rolls the body by its sideways
 * speed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EvasiveManeuverSide : MonoBehaviour
{
	public Done_Boundary boundary;
	private float speed=-1;
	public float tilt, dodge, smoothing;
	public Vector2 startWait;
	public Vector2 maneuverRange;
	public Vector2 maneuverWait;
	private float currentSpeed;
	private float targetManeuver;
	public float holdPositionZ = 10; // Needs to Hold with boss enemy reach here

	private void Start ()
	{
		// speed is -1 along forward, and the resulting z velocity is read back into currentSpeed
		// for later steps.
		this.GetComponent<Rigidbody>().velocity = transform.forward * speed;
		currentSpeed = GetComponent<Rigidbody>().velocity.z;
		StartCoroutine (Evade());
	}

	private IEnumerator Evade()
	{
		yield return new WaitForSeconds (UnityEngine.Random.Range (startWait.x, startWait.y));
		while(true)
		{
			targetManeuver = UnityEngine.Random.Range (1,dodge) * -Mathf.Sign (transform.position.x);
			yield return new WaitForSeconds (UnityEngine.Random.Range(maneuverRange.x, maneuverRange.y));
			// After each dodge the target goes back to zero, so the ship straightens for
			// maneuverWait seconds.
			targetManeuver = 0;
			yield return new WaitForSeconds (UnityEngine.Random.Range(maneuverWait.x, maneuverWait.y));
		}
	}
	void FixedUpdate ()
	{	
		float newManeuver = Mathf.MoveTowards(this.GetComponent<Rigidbody>().velocity.x, targetManeuver, smoothing * Time.deltaTime);

		// At or below holdPositionZ forward motion stops, while sideways dodging goes on.
		if (GetComponent<Rigidbody> ().position.z <= holdPositionZ) {
			GetComponent<Rigidbody> ().velocity = new Vector3 (newManeuver, 0.0f, 0);
		} else {
			this.GetComponent<Rigidbody>().velocity = new Vector3 (newManeuver, 0.0f, currentSpeed);
		}

		GetComponent<Rigidbody>().position = new Vector3 (Mathf.Clamp(GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
			0.0f, 
			Mathf.Clamp(GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax));
		// Roll is sideways speed times -tilt: tilt 5 at an x speed of 2 gives -10 degrees.
		GetComponent<Rigidbody>().rotation = Quaternion.Euler (0.0f, 0.0f, GetComponent<Rigidbody>().velocity.x * -tilt);
	}
}
