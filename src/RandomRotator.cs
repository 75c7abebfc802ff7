/*
 * Sets a starting spin: tumble about y when is2D, otherwise a random vector up to tumble in
 * length.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour {

	public float tumble;

	public bool is2D;
	
	void Start ()
	{
		if(is2D){
			GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, tumble, 0f);
		}else{
			GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * tumble;
		}
		
	}
}
