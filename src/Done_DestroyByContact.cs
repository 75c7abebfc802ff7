/*
 * Handles every trigger hit on an enemy, boss, enemy shot or item box. damageState counts the hits
 * left: each hit above zero lowers it, moves the material colour up toward white, shows smoke at
 * half, may enable a boss's EnemySpawn and then returns. A hit at zero or below explodes the
 * object, drops items, adds score and destroys it. Touching the player deals 30 damage and
 * destroys this object, at any damageState. The GameController and the MainCanvas TextSpawn are
 * looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Done_DestroyByContact : MonoBehaviour
{
	public GameObject explosion;
	public GameObject playerExplosion;
	public GameObject boltExplosion;
	public GameObject[] extraExplosions;
	public int damageState;
	public GameObject[] damageSmokes;
	public int scoreValue;
	GameController gameController;
	PlayerHealth playerHealth;
	public int healthRecovery;
	public GameObject[] items;
	/// <summary>
	/// Chance band for one item: a roll in (1 - singleItemRate, 1] drops exactly one item, even
	/// though truncating it would give zero.
	/// </summary>
	public float singleItemRate = 0.2f;
	int numItemRelease;
	/// <summary>
	/// Fraction of the starting damageState below which a boss turns on its EnemySpawn: with 50
	/// hits, that is below 40.
	/// </summary>
	public float enemySpawnDelayBoss = 0.8f;

	TextSpawn textSpawn;

	//For color change
	public Material MatToDamage;
	Color32 MatOrignal;
	Color32 MatNew;
	int damageStateOrig;

	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		GameObject mainCanvasObject = GameObject.FindGameObjectWithTag("MainCanvas");
		textSpawn = mainCanvasObject.GetComponent<TextSpawn> ();
		foreach(var damageSmokesObject in damageSmokes){
			damageSmokesObject.SetActive (false);
		}
		foreach(var extraExp in extraExplosions){
			extraExp.SetActive (false);
		}

		// for Material change
		if (MatToDamage != null) {
			// The starting colour is saved, because colour steps are measured from it and it is
			// restored when this object is destroyed.
			SetOriginalColor (MatToDamage);
		}
		damageStateOrig = damageState;

	}
	void SetOriginalColor(Material mat){
		MatOrignal = mat.GetColor ("_Color");
		MatNew = MatOrignal;
		Debug.Log (MatOrignal);
	}

	/// <summary>
	/// Switches the extra explosions on one by one, offsetTime apart. It runs again on every later
	/// hit while damageState is under 10.
	/// </summary>
	private IEnumerator ActivateExtraExplosions(float offsetTime){
		if (extraExplosions != null) {
			foreach (var exp in extraExplosions) {
				if (exp != null) {
					exp.SetActive (true);
					yield return new WaitForSeconds (offsetTime);
				}
			}
		}
	}
	void ChangeColor(Material mat){
		// Each hit moves each channel by an equal share of its distance to 255. A start of 10
		// gives chgnum 5, so red 55 steps by 40 to 95, 135, 175 and 215, then stops because 215 is
		// not below 250-40.
		int chgnum = damageStateOrig / 2;
		int minVal = 250;
		if (chgnum >= 1) {
			int colorChangeR = (255 - MatOrignal.r) / chgnum;
			int colorChangeG = (255 - MatOrignal.g) / chgnum;
			int colorChangeB = (255 - MatOrignal.b) / chgnum;
			Debug.Log (MatNew.r);
			if (MatNew.r < (minVal - colorChangeR)) {
				MatNew.r += (byte)colorChangeR;
			}
			if (MatNew.g < (minVal - colorChangeG)) {
				MatNew.g += (byte)colorChangeG;
			}
			if (MatNew.b < (minVal - colorChangeB)) {
				MatNew.b += (byte)colorChangeB;
			}
			Debug.Log (MatNew);
			if (mat != null) {
				mat.SetColor ("_Color", MatNew);
			}
		}
		if (damageState < 10) {
			StartCoroutine (ActivateExtraExplosions (0.2f));
		}
	}

	void OnTriggerEnter (Collider other)
	{
		playerHealth = other.GetComponent<PlayerHealth>();
		// Layer Check
		if (other.tag == "Boundary" || other.tag == "Enemy" || other.tag == "EnemyBoss" || other.tag == "EnemyBolt" || other.tag == "OptionBox" || other.tag =="EnemyBoss")
		{
			// Other enemies, enemy shots, boxes and the boundary never damage this object.
			return;
		}

		// Objects without an explosion prefab skip hit counting and go straight to drops and
		// destruction.
		if (explosion != null) /* Do not do for box item */
		{
			// Enemy bolt actors
			if(gameObject.tag == "EnemyBolt" && other.tag == "PlayerBolt"){
				return;
			} 
			// Enemy bolt actors
			if(gameObject.tag == "EnemyBolt" && other.tag == "PlayerBoltLaser"){
				return;
			}

			// boss energy
			if(gameObject.tag == "EnemyBoss"){
				// The slider shows the value from before this hit's decrement.
				Slider sliderBossEnergy = gameController.sliderBossEnergy;
				sliderBossEnergy.gameObject.SetActive (true);
				sliderBossEnergy.maxValue = damageStateOrig;
				sliderBossEnergy.value = damageState;
				if(damageState <= 0){
					sliderBossEnergy.gameObject.SetActive(false);
				}	
			}

			// A hit at zero or below is the killing one, so an enemy that starts at 3 survives
			// three hits and explodes on the fourth. This case falls through to drops and
			// destruction below.
			if (damageState <= 0)
			{
				Instantiate(explosion, transform.position, transform.rotation);
			}
			else
			{ // Start Damaging action here
				damageState -= 1;

				// for Material change
				if (damageState <= damageStateOrig/2) {
					ChangeColor(MatToDamage);
				}

				// for Smoke if lack of energy
				if(damageState <= (damageStateOrig/2)){
					foreach(var damageSmokesObject in damageSmokes){
						damageSmokesObject.SetActive (true);
					}
				}

				//For Boss Spawn 
				if(gameObject.tag == "EnemyBoss" && damageState < (damageStateOrig*enemySpawnDelayBoss)){
					if(gameObject.GetComponent<EnemySpawn>() != null){
						gameObject.GetComponent<EnemySpawn>().enabled = true;
					}
				}
				Debug.Log (other.tag);
				if (other.tag == "PlayerBolt"){
					if (boltExplosion != null) {
						Instantiate (boltExplosion, new Vector3(transform.position.x,0.5f,transform.position.z), transform.rotation);
					}
					Destroy (other.gameObject);
					return;
				} else if( other.tag == "PlayerBoltFollow" ){
					Destroy (other.gameObject);
					if (boltExplosion != null) {
						Instantiate (boltExplosion, new Vector3(transform.position.x,0.5f,transform.position.z), transform.rotation);
					}
					return;
				} else if( other.tag == "PlayerBoltLaser" ){
					// A laser hit takes 2 more, 3 in all, and does not destroy the laser, so
					// damageState can drop below zero: 2 becomes -1.
					damageState = damageState - 2;
					if (boltExplosion != null) {
						Instantiate (boltExplosion, new Vector3(transform.position.x,0.5f,transform.position.z), transform.rotation);
					}
					return;
				}
				// Every other hit that does not kill ends here, so drops, score and destruction
				// happen only on the killing hit; a touch with the player goes on below.
				if (other.tag != "Player") {
					return;
				}
			}
		} 

		if (other.tag == "PlayerBolt" || other.tag == "PlayerBoltLaser") {
			if (gameObject.tag == "EnemyBolt") {
				return;
			}
			//Item selection
			if(items.Length > 0){
				float itemOffsetX = 1;
				// A float roll over [0, items.Length] picks how many of the first items to drop.
				// With three items, 2.4 drops items 0 and 1, 0.5 drops none, and 0.9 drops one at
				// the default rate.
				float numAmountItem = Random.Range (0.0f, items.Length);
				if (numAmountItem > 1-singleItemRate && numAmountItem <= 1) {
					numItemRelease = 1;
				} else {
					numItemRelease = (int)(numAmountItem);
				}
				if (numItemRelease > 0) {
					for(var i=0;i<numItemRelease;i++){
						GameObject itemToCreate = items[i];
						Instantiate(itemToCreate, new Vector3(other.transform.position.x+itemOffsetX,0.0f,other.transform.position.z), other.transform.rotation);
						// Drops alternate 1 unit right and then left of the shot that hit.
						itemOffsetX *= -1;
					}
				}
			}
		}

		// Touching the player costs it 30 health and always destroys this object, whatever its
		// damageState.
		if (other.tag == "Player") {
			playerHealth.TakeDamage(30, gameObject);

			if(gameObject.tag == "EnemyBolt" && boltExplosion != null){
				Instantiate (boltExplosion, transform.position, transform.rotation);
			}
			Destroy (gameObject);
		} else {
			// Score and floating text come only when the hits are used up; the hitting shot is
			// also removed unless it is a laser.
			if (damageState <= 0) {
				// Add score 
				Vector3 gameobjectPos = gameObject.transform.position;
				textSpawn.SetSpawnText(this.scoreValue.ToString(), gameobjectPos, Color.yellow);
				gameController.AddScore (this.scoreValue);
			}
			if (other.tag != "PlayerBoltLaser") {
				Destroy (other.gameObject);
			}
			Destroy (gameObject);
		}
		// revrt the orignal color
		if (MatToDamage != null) {
			// Colour steps were written straight into MatToDamage, so it is set back to the
			// saved colour on destruction.
			MatToDamage.SetColor ("_Color", MatOrignal);
		}
	}
}
