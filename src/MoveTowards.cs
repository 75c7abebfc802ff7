/*
 * Launches the object backwards, then homes in on the Player-tagged object once it is within 5
 * units, halting its rigidbody; it destroys itself in any frame in which no player is found.
 */
using UnityEngine;

public class MoveTowards : MonoBehaviour 
{ 
	private float speed = 3.0f; 
	private float speedAim = 10.0f; 
	private float distance = 5.0f;
	
	private Transform target = null;
	
	private bool followTarget;
	
	private GameObject player;
	
	void Start() {
		
		GetComponent<Rigidbody>().velocity = transform.forward * -speed;
	}
	
	
	void Update () {
		
		player = GameObject.FindGameObjectWithTag("Player");
		if(player){
			target = player.transform;
		}else{
			Destroy(gameObject);
			return;
		}
		
		
		float distanceTarget = Vector3.Distance(transform.position, target.position);
		
		// followTarget latches here, and nothing resets it, so homing continues after the player
		// leaves range.
		if(distanceTarget < distance ){
			followTarget = true;
			
			//bullet stop
			GetComponent<Rigidbody>().velocity = transform.forward * 0;
		}
		
		
		if(followTarget){
			
			//Player's collider
			Collider col = player.GetComponent<Collider>();
			// Homing pauses while the player's collider is missing or disabled.
			if(col!=null && col.enabled){
				float step = speedAim * Time.deltaTime; 
				transform.position = Vector3.MoveTowards(transform.position, target.position, step);
			}
			
		}		
		
		
	} 
	
	
	
} 
