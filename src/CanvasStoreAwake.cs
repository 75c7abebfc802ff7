/*
 * Every physics step, finds the object tagged GameUserInfo and writes its current currency count
 * into the store text, so the label follows purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasStoreAwake : MonoBehaviour{
	PrefGameInfo prefGameInfo;
	public Text textCanvasStoreCurrentBolz;
	void Start () {
		Debug.Log ("Start");
	}

	void FixedUpdate () {
		
		Debug.Log ("Awake");
		GameObject gameUserInfoObj = GameObject.FindGameObjectWithTag ("GameUserInfo");
		prefGameInfo = gameUserInfoObj.GetComponent<PrefGameInfo> ();
		textCanvasStoreCurrentBolz.text = prefGameInfo.GetCurrentBolz ().ToString ();

	}
}
