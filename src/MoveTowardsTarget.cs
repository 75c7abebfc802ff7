/*
 * Launches the object backwards. Once the inspector-assigned targetG is within 5 units, it stops
 * the rigidbody and moves toward the target at speedAim times stiffness. While targetG is unset or
 * destroyed, the object flies forward instead.
 */
using UnityEngine;

public class MoveTowardsTarget : MonoBehaviour 
{ 
	private float speed = 3.0f; 
	private float speedAim = 10.0f; 
	private float distance = 5.0f;
	public float stiffness = 1.0f;
	
	private Transform target = null;
	
	private bool followTarget = false;
	
	public GameObject targetG;
	
	void Start() {
		
		GetComponent<Rigidbody>().velocity = transform.forward * -speed;
	}
	
	
	void Update () {
		if(targetG){
			target = targetG.transform;
		}
		else{
			GetComponent<Rigidbody>().velocity = transform.forward * speed;
			return;
		}
		
		
		float distanceTarget = Vector3.Distance(transform.position, target.position);
		
		if(distanceTarget < distance ){
			followTarget = true;
			
			//bullet stop
			GetComponent<Rigidbody>().velocity = transform.forward * 0;
			
		}		
		
		if(followTarget){
			
			// stiffness scales the step, e.g. 0.5 gives 5 units per second.
			float step = speedAim * Time.deltaTime*stiffness; 
			// Move our position a step closer to the target.
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		}		
		
		
	} 
	
	
	
} 
