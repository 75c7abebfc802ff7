/*
 * Spawns numSpawn copies of enemyG at the given transform with no rotation, offsetTimeSpawn
 * seconds apart, and repeats the wave after offsetTimeLoop when isLoop is set. The boss hit
 * handler enables this component, and spawning starts in its Start.
 */
using System.Collections;
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
	public Transform position;
	public GameObject enemyG;

	public int numSpawn;
	public float offsetTimeSpawn;
	public bool isLoop;
	public float offsetTimeLoop;

	IEnumerator PauseSpawn(){
		if (isLoop) {
			// isLoop is checked only between waves, so clearing it ends spawning after the current
			// wave.
			while (isLoop) {
				for (var i=0; i<numSpawn; i++) {
					Instantiate (enemyG, position.position, Quaternion.identity);
					yield return new WaitForSeconds (offsetTimeSpawn);
				}
				yield return new WaitForSeconds (offsetTimeLoop);
			}
		} else {
			for (var i = 0; i < numSpawn; i++) {
				Instantiate (enemyG, position.position, Quaternion.identity);
				yield return new WaitForSeconds (offsetTimeSpawn);
			}
		}
	}
	void Start ()
	{
		StartCoroutine (PauseSpawn ());
	}
}
