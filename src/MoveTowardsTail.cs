/*
 * Joins a spawned object to the player's tail. At start it destroys itself if the PlayerController
 * reports five or more tail items. Otherwise it moves under the PlayerTail object, deletes its
 * former parent and registers a tail item. Each frame it then slides toward its own slot behind
 * the tail.
 */
using UnityEngine;

public class MoveTowardsTail : MonoBehaviour 
{ 
	private float speedAim = 10.0f; 
	private bool followTarget = true;
	
	private Transform target = null;
	
	private GameObject playerTail;
	private GameObject player;
	
	private PlayerController playerController;
	
	private int tailItemSize = 0;
	private int maxTailItemSize = 5;
	
	void Start() {
		
		player = GameObject.FindGameObjectWithTag("Player");
		if(player != null)
			playerController = player.GetComponent<PlayerController>();
		playerTail = GameObject.FindGameObjectWithTag("PlayerTail");
		
		if(playerController==null){
			Destroy(gameObject);
			return;
		}
		
		
		tailItemSize = playerController.GetTailItems();
		if(player != null){
			if(tailItemSize >= maxTailItemSize){
				Destroy(gameObject);
			}else{
				ParentObject(gameObject);
			}
		}
		
		
		
		
	}
	
	void ParentObject(GameObject obj){
		if(playerController==null) return;
		
		
		tailItemSize = playerController.GetTailItems();
		
		GameObject oldParent = obj.transform.parent.gameObject;  
        obj.transform.SetParent(playerTail.transform);  
        Destroy(oldParent);
		
		playerController.AddTailItem();
		
		// tailItemSize is read before AddTailItem, so the first item keeps speed 10 and the third
		// gets 10 - 2*1.5 = 7; SetSpeedAim floors the result at 2.
		SetSpeedAim(speedAim - (tailItemSize*1.5f));
		
	}
	
	void SetSpeedAim(float speed){
		if(speed < 2f)
			speedAim = 2f;
		else
			speedAim = speed;
	}
	
	void Update () {
		Vector3 playerTailPos;
		if(playerTail){
			target = playerTail.transform;
			// Slot n lies 0.8*n units behind the tail on z at height 0, e.g. n = 3 aims 2.4 units
			// back.
			playerTailPos = new Vector3(target.position.x
											,0.0f
											, (target.position.z+(-1*(tailItemSize*0.8f))) );//z -0.8 in order
			
			
			
		}else
			return; //Stop
		
		
		
		
		// Move our position a step closer to the playerTailPos.
		if(followTarget){
			
			float step = speedAim * Time.deltaTime; 
			transform.position = Vector3.MoveTowards(transform.position, playerTailPos, step);
			
		}		
		
		
		
	} 
	
	
	
} 
