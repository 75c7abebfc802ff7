/*
 * Plays the default device camera as the texture of this object's renderer as soon as it starts,
 * and stops it when this object goes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cam : MonoBehaviour
{
	WebCamTexture back;
	WebCamDevice[] cams;

	void Start () {
		back = new WebCamTexture ();
		GetComponent<Renderer> ().material.mainTexture = back;
		back.Play ();
	}

	void OnDestroy () {
		back.Stop ();
	}
}
