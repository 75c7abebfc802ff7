/*
 * Drives the player's ship. Each FixedUpdate moves its Rigidbody toward the point under the finger
 * on the SimpleTouchPad, and each Update fires the current bolt prefab at shotSpawn once fireRate
 * seconds have passed. The bolt comes from the nine boltTypes by type and level, both set through
 * SetBoltTypeId from ItemBoltChange, which also recolours matWeaponBodyColor. It also keeps a tail
 * item count for the GameController, found by its tag, and updates that controller's item text.
 */
using UnityEngine;

[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}

public class PlayerController : MonoBehaviour
{
	public float speed;
	public float tilt;
	public Done_Boundary boundary; 
	 
	public Transform shotSpawn;
	public float fireRate;

	public SimpleTouchPad touchPad;
	
	public ItemBoltChange itemBoltChange;
	public GameObject[] boltTypes;

	/// <summary>
	/// The type picks one of three groups of boltTypes and the level (0 to 2) picks the bolt within
	/// it, so the bolt fired is boltTypes[3 × type + level].
	/// </summary>
	private int boltTypeId = 0; //0:default, 1:pink, 2:yellow
	private int boltTypeIdLevel = 0;
	
	private GameObject[] boltTypeSet;
	private GameObject shot;
	private float nextFire;
	private Quaternion calibrationQuaternion;
	
	public Material matWeaponBodyColor;
	
	private GameObject[] playerWpnStatSet;
	private GameObject currentPlayerWpnState;
	
	public GameObject itemEffectSpeed;
	public GameObject itemEffectWpnChange;
	public GameObject[] itemEffectSpecial;
	
	
	//tail, item
	private int sizeTailItems = 0;
	private GameObject playerTail;
	
	
	private GameObject gController;
	
	
	//moved FixedUpdate in order to be sync with  laser bolt ammo pos.
	void Start ()
	{
		CalibrateAccelerometer();
		
		
		// Both tags must be on objects by the time Start runs; the GameController is also looked
		// up again in each tail method.
		playerTail = GameObject.FindGameObjectWithTag("PlayerTail");
		
		gController = GameObject.FindGameObjectWithTag("GameController");
		
		//Player's matWeaponBody, used to be SerializeField
		matWeaponBodyColor.color = Color.cyan;
		
	}
	
	//called in the gameController
	public int GetTailItems(){
		return sizeTailItems;
	}
	
	//called in the gameController
	public void AddTailItem(){
		sizeTailItems++;
		
		gController = GameObject.FindGameObjectWithTag("GameController");
		GameController gameController = gController.GetComponent<GameController>();
		gameController.SetItemTextUI(sizeTailItems);
	}
	
	
	//called in the gameController
	public int GetSizeTailItems(){
		// Unlike GetTailItems, which returns the counter, this counts the tail object's children,
		// finding the tail by its tag again on each call.
		playerTail = GameObject.FindGameObjectWithTag("PlayerTail");
		int childCount = playerTail.transform.childCount;
		return childCount;
	}
	
	//called in the attracted items
	public void ExecuteTailItem(){
		// Needs at least one child on the tail: the last child is the one destroyed, and the
		// counter drops with it.
		int childCount = playerTail.transform.childCount;
		Transform lastChild = playerTail.transform.GetChild(childCount-1);
		
		sizeTailItems--;
		
		gController = GameObject.FindGameObjectWithTag("GameController");
		GameController gameController = gController.GetComponent<GameController>();
		gameController.SetItemTextUI(sizeTailItems);
		
		Destroy(lastChild.gameObject);	
	}
	
	
	
	GameObject SetShot(int idLevel, GameObject[] boltTypeSet){
		return boltTypeSet[idLevel];
	}
	
	
	
	
	void Update ()
	{
		//default setting.
		shot = boltTypes[0];
		
		//Each id_.
		if(	boltTypeId == 0 ){	
			// The set is rebuilt every frame from the current type: type 1 at level 2 gives
			// boltTypes[5].
			boltTypeSet = new GameObject[]{boltTypes[0], boltTypes[1], boltTypes[2]};
		}else if( boltTypeId == 1 ){
			boltTypeSet = new GameObject[]{boltTypes[3], boltTypes[4], boltTypes[5]};
		}else if( boltTypeId == 2 ){	
			boltTypeSet = new GameObject[]{boltTypes[6], boltTypes[7], boltTypes[8]};
		}
		//Each level.
		shot = SetShot(boltTypeIdLevel , boltTypeSet);
		
		
		// nextFire starts at 0, so the first frame with time above 0 fires. After a shot at time t
		// the next comes only once time passes t + fireRate, so at 0.25 there is at most one bolt
		// per 0.25 s, each spawned with no rotation.
		if (Time.time > nextFire) 
		{
			nextFire = Time.time + fireRate;
			Instantiate(shot, shotSpawn.position, Quaternion.identity);
		}
		
	}
	
	
	
	//called ItemBoltChange
	public void SetBoltTypeId(int idNumber){
		
		// A repeat of the current type raises the level; at the cap of 2 it returns early and
		// keeps the colour. A new type starts at level 0 with fireRate reset to 0.5, which
		// ItemBoltChange then overrides by calling SetFireRate afterwards.
		if(boltTypeId == idNumber){ //same ID, level up 
			if(boltTypeIdLevel == 2) return;
			boltTypeIdLevel++;
		}else{ //new ID, level reset.
			boltTypeId = idNumber;
			boltTypeIdLevel = 0;
			fireRate = 0.5f;
		}
		
		
		// The colour follows the type: 0 cyan, 1 red, anything else yellow.
		if(boltTypeId == 0){
			matWeaponBodyColor.color = Color.cyan;
		}else if(boltTypeId == 1){
			matWeaponBodyColor.color = Color.red;
		}else{
			matWeaponBodyColor.color = Color.yellow;
		}
		
	}
	

	//called ItemBoltCrow
	public int GetBoltTypeId(){
		return boltTypeId;
	}
	
	//called ItemBoltChange
	public void SetFireRate(float rate){
		fireRate = rate;
	}
	
	
	private void CalibrateAccelerometer()
	{
		//get data from Smartphone.
		var accelerationSnapshot = Input.acceleration;
		
		//for Windows Editor
		var rotateQuaternion1 = Quaternion.FromToRotation(new Vector3(0f, 0f, -1.5f), accelerationSnapshot);
		// Takes the rotation that carries (0, 0, −1.5) onto the tilt read at Start and inverts it,
		// so FixAcceleration turns that starting tilt into a vector along −z.
		calibrationQuaternion = Quaternion.Inverse(rotateQuaternion1);
	}

	
	Vector3 FixAcceleration(Vector3 acceleration)
	{
		return calibrationQuaternion * acceleration;
	}
	
	
	
	//Used in the other scripts.
	public void PlayEffect(GameObject fxGameObject){
		ParticleSystem ps = fxGameObject.GetComponent<ParticleSystem>();
		// Stopping first restarts an effect that is still playing; the object passed must carry a
		// ParticleSystem.
		ps.Stop(true);
		ps.Play(true);
	}
	
	

	
	
	void FixedUpdate ()
	{
		//Following
		
		Vector3 pointerPos = touchPad.GetPointerPosition();
		
		// 15 units a second: with the default 0.02 s step, each FixedUpdate moves at most 0.3
		// toward a point on the y 0 plane one unit further along z than the finger.
		float step = ( 15.0f ) * Time.deltaTime; 
		
		// Sets the Rigidbody's position directly rather than giving it a velocity.
		GetComponent<Rigidbody>().position = Vector3.MoveTowards(transform.position, new Vector3(pointerPos.x, 0, (pointerPos.z+1.0f)), step);

	}
}
