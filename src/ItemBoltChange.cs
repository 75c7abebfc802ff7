using UnityEngine;

//Item : changes the player's bolt type, or levels it up when it is the same type
public class ItemBoltChange : MonoBehaviour
{
	public int boltTypeId; //0:default, 1:pink, 2:yellow
	public float fireRate = 0.5f;

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			PlayerController playerController = other.GetComponent<PlayerController>();
			playerController.SetBoltTypeId(boltTypeId);
			playerController.SetFireRate(fireRate);
			playerController.PlayEffect(playerController.itemEffectWpnChange);
			Destroy(gameObject);
		}
	}
}
