/*
 * Scrolls the object along world forward from its start position and wraps every tileSizeZ units:
 * speed 2 and tile 10 give an offset of 2 at 6 s.
 */
using UnityEngine;

public class BGScroller : MonoBehaviour {

	public float scrollSpeed;
	public float tileSizeZ;

	private Vector3 startPosition;

	void Start () {
		startPosition = transform.position;
	}

	void Update () {
		float newPosition = Mathf.Repeat (Time.time * scrollSpeed, tileSizeZ);
		transform.position = startPosition + Vector3.forward * newPosition;
	}
}
