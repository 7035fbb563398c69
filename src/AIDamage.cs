/*
 * Counts hits on an enemy and picks its reaction through AIMotor coroutines, spawning hit effects
 * and a blood splat each time: hits one to four play a light hit, five to seven a big hit, and
 * from the eighth on, death.
 */
using UnityEngine;

public class AIDamage : MonoBehaviour {

	AIMotor aiMotor;
	EffectSpawner effectSpawner;
	int damageCount = 0;
	// Use this for initialization
	void Start () {

		aiMotor = GetComponent<AIMotor>();
		effectSpawner = FindObjectOfType<EffectSpawner>();
	
	}
	public void DamageBy (GameObject bonePoint) {

		Debug.Log (damageCount+"Diamage count");
		effectSpawner.SpawnEffect (bonePoint,0);
		effectSpawner.GroundBloodSplat (gameObject);

		Debug.Log ("Its Hit");
		if (damageCount >= 4) {

			if (damageCount > 6) {
				StartCoroutine (aiMotor.ApplyDeath());
				
			}else {
				StartCoroutine (aiMotor.ApplyBigHitAnimation());
			}

			Debug.Log (damageCount+"Diamage count");
		}else {
			StartCoroutine (aiMotor.ApplyHitAnimation());
		}

		// The count rises after the check, so each branch sees only the earlier hits.
		damageCount ++;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
