using UnityEngine;

//On the GameController: releases the item awards
public class ItemTrigger : MonoBehaviour
{
	public GameObject bolzItem;

	private Transform player;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	//called GameController : new high score saved, debugging
	public void SetAwardBolzOn()
	{
		//The bolz item comes out at the player, so the player collects it
		Instantiate(bolzItem, player.position, Quaternion.identity);
	}
}
