/*
 * Steers the object toward the Enemy-tagged object, or an EnemyBoss if there is none, and turns it
 * to face the target each frame; once that object is gone, the rigidbody flies straight forward.
 */
using UnityEngine;

public class MoveTowardsEnemy : MonoBehaviour 
{ 
	public float speed = 8.0f;
	
	private GameObject enemy;
	private Transform target = null;
	
	private bool isFoundEnemy = false;
	
	void Start() {
		// The enemy is looked up only here, so an enemy spawned later is never picked up.
		enemy = GameObject.FindGameObjectWithTag("Enemy");
		if(enemy==null) enemy = GameObject.FindGameObjectWithTag("EnemyBoss");
	}
	
	
	void Update () {
		
		float step = speed * Time.deltaTime; 
		
		if(enemy){
			target = enemy.transform;
			
			if(target == null){
				GetComponent<Rigidbody>().velocity = transform.forward * speed;
				
				return;
			}

			
			Debug.Log(step);
			Debug.Log(transform.position);
			
			//bullet moves
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
			
			
			
			//rotates to the target
			transform.LookAt(target);
		}else{
			
			GetComponent<Rigidbody>().velocity = transform.forward * speed;
			
			
		}
	} 
	
} 
