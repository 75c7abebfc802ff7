/*
 * While a player and an Enemy or EnemyBoss exist, keeps one shot instance alive at shotSpawn,
 * spawning a new one once the previous one is destroyed.
 */
using UnityEngine;

//In the center of Player
public class ShotSpawn : MonoBehaviour
{
	
	public Transform shotSpawn;
	public GameObject shot;
	
	private GameObject enemy;
	
	private GameObject shotInstance;
	
	void Update ()
	{
		//find enemyStyle
		enemy = GameObject.FindGameObjectWithTag("Enemy");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		if(player == null) return;

		if(enemy==null) enemy = GameObject.FindGameObjectWithTag("EnemyBoss");		
		//instanniate
		if(enemy)
			if(shotInstance == null){
				shotInstance = Instantiate(shot, shotSpawn.position, Quaternion.identity);
			}
		
		
	}
}
