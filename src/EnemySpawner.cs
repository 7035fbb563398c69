/*
 * After a start delay, spawns copies of a template here one at a time, with a sound when "Sound"
 * is "ON".
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
	public GameObject enemyToSpawn;
	public int NoOfEnemyToSpawn;
	public int timeBetweenSpawn;
	public int delayToLaugh;

	void Start () {
		StartCoroutine(SpawnEnemy());
	}
	IEnumerator SpawnEnemy()
	{

		yield return new WaitForSeconds(delayToLaugh);
		for (int i = 0; i < NoOfEnemyToSpawn; i++) {
			AIMotor[] allAi=FindObjectsOfType<AIMotor>();
			// Integer Random.Range excludes its upper bound, so this is always 1; with two or more
			// AIMotor objects the remaining count shrinks and the routine restarts with the start
			// delay.
			if(allAi.Length>Random.Range(1,2))
			{
				NoOfEnemyToSpawn=NoOfEnemyToSpawn-i;
				StartCoroutine(SpawnEnemy());
				break;
			}
			if(PlayerPrefs.GetString("Sound")=="ON")
			{
			GetComponent<AudioSource>().Play();
			}
		GameObject enemyObj=	Instantiate(enemyToSpawn);
		enemyObj.transform.position=transform.position;
		enemyObj.SetActive(true);
		yield return new WaitForSeconds(timeBetweenSpawn);
		}
	}
}
