using UnityEngine;

//Touch area : the player's ship follows the finger
public class SimpleTouchPad : MonoBehaviour
{
	private Vector3 pointerPosition;

	void Update ()
	{
		if (Input.touchCount > 0)
		{
			pointerPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		}
	}

	//called PlayerController : world point under the finger
	public Vector3 GetPointerPosition()
	{
		return pointerPosition;
	}
}
