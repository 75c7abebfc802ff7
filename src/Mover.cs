using UnityEngine;

public class Mover : MonoBehaviour
{
	public float speed;

	public bool isVelocity; //bullet
	public bool hover; //Boss_combat
	
	
	//for isVelocity
	private float initTime;
	
	
	private void Start ()
	{
		//enemy control style hover
		if(hover) return;
		
		GetComponent<Rigidbody>().velocity = transform.forward * speed;
		
	}
	
	private void Awake()
	{
		//for isVelocity
		initTime = Time.time;
	}
	
	private void Update ()
	{
		
		//enemy control style hover
		if(hover) return;

		
		//isVelocity is used in Bullet
		if(isVelocity){
			float speedTime = (Time.time - initTime) * speed;
			GetComponent<Rigidbody>().velocity = transform.forward * speedTime;
		}
		
	}


}
