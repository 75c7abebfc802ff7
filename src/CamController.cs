/*
 * Shows the device camera on a background panel on demand. The WebCamTexture is static, so it is
 * created once and shared by every instance and scene; StartCamera shows and plays it, and
 * StopCamera stops and hides it. It also stops when this object goes, as on a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamController : MonoBehaviour{
	public GameObject bgCamPanel;
	static WebCamTexture backCam;

	void Start () {
		if (backCam == null) {
			backCam = new WebCamTexture ();
		}
		bgCamPanel.GetComponent<Renderer> ().material.mainTexture = backCam;
		bgCamPanel.SetActive (false);
	}
	public void StartCamera(){
		bgCamPanel.SetActive (true);
		backCam.Play ();
	}
	public void StopCamera(){
		backCam.Stop ();
		bgCamPanel.SetActive (false);
	}
	void OnDestroy(){
		backCam.Stop ();
	}
}
