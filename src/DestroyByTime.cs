/*
 * Schedules its own GameObject's destruction lifetime seconds after it starts.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
	// Timer for preset effects desstroy
	public float lifetime;

	void Start ()
	{
		Destroy (gameObject, lifetime);
	}
}
