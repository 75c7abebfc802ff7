/*
 * Start and Update are empty, so this component does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class BolzUpdateController : MonoBehaviour
{
	int bolzCurrentVal;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
	}
}
