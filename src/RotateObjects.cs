using UnityEngine;

public class RotateObjects : MonoBehaviour
{
	public float speed;
	public bool axisX = false; public bool axisY = false; public bool axisZ = false;
	
	// Use this for initialization
	void Start ()
	{
		//param
		speed = speed * 10.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(axisX){	
			transform.Rotate(Vector3.right, speed * Time.deltaTime); 	
		}
		if(axisY){	
			transform.Rotate(Vector3.up, speed * Time.deltaTime); 	
		}
		if(axisZ){	
			transform.Rotate(Vector3.forward, speed * Time.deltaTime); 	
		}
		
	}
}
