/*
 * Fires shot prefabs from every spawn point in repeating bursts. Awake hides the muzzle graphics
 * and schedules Fire every fireRate seconds after initStartDelay. Once initStartDelay plus
 * duration has passed since startTime, Fire cancels the schedule and calls Awake again, so the
 * cycle restarts with a fresh delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class WeaponController : MonoBehaviour {

	public GameObject shot;
	public Transform[] shotSpawns;
	public GameObject[] gfxs;
	public float fireRate;
	public float fireLoopDelay;
	private float startTime;
	public bool parent;
	[Range(0.1f,20f)]
	public float initStartDelay = 4f;
	[Range(0.5f, 20f)]
	public float duration = 0.5f;
  public bool enable = true;


  void Awake () {
    if(gfxs.Length>0)
      { 
        foreach(GameObject gfx in gfxs) {
           gfx.SetActive(false);
        }
      }
      if (!enable)
      {
        return;
      }
		startTime= Time.time;
		// Example: with delay 4, fireRate 0.5 and duration 0.5, Fire runs at 4, 4.5 and 5 s. At 5
		// s the check passes, the schedule restarts for a first call at 9 s, and that 5 s call
		// still fires.
		InvokeRepeating("Fire", initStartDelay, fireRate) ;
		WaitAndFire (fireLoopDelay);

	}
  public void SetEnable(bool val)
  {
    this.enable = val;
     
  }

	void Fire () {
    if (!enable)
    {
      return;
    }
    if (startTime + initStartDelay + duration < Time.time)
    {
      CancelInvoke();
      Awake();
    }
    if (gfxs.Length>0) {
      foreach (GameObject gfx in gfxs)
      {
        gfx.SetActive(true);
      }
    }
    if (shot != null) 
			for (int s = 0; s < shotSpawns.Length; s++) {
				if (shot != null) {
         
					StartCoroutine(WaitAndFire(2));
					GameObject obj = Instantiate (shot, shotSpawns [s].position, shotSpawns [s].rotation);
                    if (parent)
                    {
                        obj.transform.SetParent(gameObject.transform);
                    }
				}
				if (GetComponent<AudioSource> ()) {
					GetComponent<AudioSource> ().Play ();
         
				}
			}
    
	}
  
	IEnumerator  WaitAndFire (float waitTime) {
          yield return new WaitForSeconds (waitTime);
    
    }
}
