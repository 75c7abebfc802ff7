using UnityEngine;

public class RotateTarget : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
		//finding a player
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player){
			Transform target = player.transform;
			
			transform.LookAt(target);
			
		}
		
	}
}
