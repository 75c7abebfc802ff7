/*
 * Turns on a boss's weapons one at a time as the damageState of its Done_DestroyByContact falls.
 * Start disables every weapon and effect, computes a falling threshold for each weapon, enables
 * the first weapon and stops the spinning parts. Update then compares the live damageState with
 * the current threshold every frame.
 */
using UnityEngine;

public class BossWeaponController : MonoBehaviour
{
	Done_DestroyByContact destroyByContact;
	int damageStateOrig;
	int damageStateCurrent;
	public WeaponController[] weaponControllers;
	int[] numWpnArray;
	int idNumWpnArrayCurrent;
	RotateObjects rotateObjectScript;
	public GameObject[] rotateObject;
	public GameObject[] fxs;

	// Use this for initialization
	void Start () {
		destroyByContact = gameObject.GetComponent<Done_DestroyByContact> ();
		damageStateOrig = destroyByContact.damageState;
		damageStateCurrent = destroyByContact.damageState;
		foreach(var weaponController in weaponControllers){
			weaponController.SetEnable (false);
		}
		foreach(var g in fxs){
			g.SetActive (false);
		}
		int len = weaponControllers.Length;
		numWpnArray = new int[len];
		// Thresholds for damageState 30 and three weapons: index 0 gets 30-30/9=27, index 1 gets
		// 30-30/6=25 and index 2 gets 30-30/3=20.
		for (var i=1; i<=len; i++) {
			numWpnArray[len - i] = damageStateOrig - (damageStateOrig / (len*i));
		}
		weaponControllers [0].SetEnable (true);
		foreach(var r in rotateObject){
			// The field keeps the RotateObjects of the last rotateObject entry, and
			// SetRotateObjectSpin later changes that one.
			rotateObjectScript = r.GetComponent<RotateObjects> ();
			rotateObjectScript.speed = 0.0f;
		}
	}
	void SetRotateObjectSpin(float speedVal){
		// Returning when the speed already matches means the effects switch on only at the first
		// spin-up.
		if (rotateObjectScript == null || rotateObjectScript.speed == speedVal) {
			return;
		}
		rotateObjectScript.speed = speedVal;
		foreach(var fx in fxs){
			fx.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update () {
		damageStateCurrent = destroyByContact.damageState;
		if(damageStateCurrent < numWpnArray[idNumWpnArrayCurrent]){
			weaponControllers [idNumWpnArrayCurrent].SetEnable (true);
			SetRotateObjectSpin (150);
			// The index stops at the last weapon, so once its threshold is passed that weapon is
			// enabled again every frame.
			if (idNumWpnArrayCurrent < weaponControllers.Length - 1) {
				idNumWpnArrayCurrent += 1;
			}
		}
	}
}
