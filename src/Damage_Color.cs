/*
 * Sets the listed materials to a fixed base colour. While isDamaged is set, it pulses them between
 * that colour and red, and ResetColor restores the base colour.
 */
using UnityEngine;
public class Damage_Color : MonoBehaviour{
	public Material[] mats;    
	public float duration;
	public bool isDamaged = false;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < mats.Length; i++){
			mats [i].color = new Color32(180, 0, 255, 255); 
		}
	}
	public void ResetColor(){
		for (int i = 0; i < mats.Length; i++){
			mats [i].color = new Color32 (180, 0, 255, 255);
		}	
	}
	public void Update (){
		if (isDamaged) {
			// duration must be above zero; PingPong over duration, divided by it, gives a value
			// from 0 to 1. With duration 0.5, at 0.25 s this is 0.5.
			float lerp = Mathf.PingPong (Time.time, duration) / duration;
			for (int i = 0; i < mats.Length; i++){
				mats [i].color = Color.Lerp (new Color32(180, 0, 255, 255), Color.red, lerp);
			}
		} else {
			return;
		}
	}
}
