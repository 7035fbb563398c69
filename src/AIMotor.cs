/*
 * Drives an enemy toward the player with a NavMeshAgent and shows its states through the Animator
 * integer "Index". Start detaches the enemy from its parent, finds the player and the managers,
 * and after a one-second delay sets isStarted, which lets movement begin. Each frame it looks for
 * the player again if none is held; while alive it chases until within 2 units, then runs an
 * attack coroutine. The hit, attack and death coroutines share isInAttacking, which holds the
 * agent still, and isDeath, which stops later resets to index 0 and keeps the death rewards to one
 * run.
 */
using UnityEngine;
using System.Collections;

public class AIMotor : MonoBehaviour {
	GameObject PlayerObj;
	NavMeshAgent AiAgent;
	ObjectSpawner objectSpawner;
	bool isStarted;
	GameManager gameManager;
	public bool isDeath;
	bool isInAttacking;
	public bool isInAttackTransition;
	// Use this for initialization
	void Start () {
		
		transform.parent = null;

		objectSpawner = FindObjectOfType<ObjectSpawner>();
		AiAgent = GetComponent<NavMeshAgent>();
		gameManager = FindObjectOfType<GameManager>();
		FindPlayer ();
		StartCoroutine (StartAi());
		
	}

	IEnumerator StartAi () {
		yield return new WaitForSeconds(1f);
		isStarted = true;

		if (PlayerObj) {

			AiAgent.SetDestination (PlayerObj.transform.position);

		}

	}
	void FindPlayer () {
		// Index is set to -2 first and becomes -1 only when a Player-tagged object exists.
		GetComponent<Animator>().SetInteger("Index", -2);
		
		if (GameObject.FindGameObjectWithTag("Player")) {
			GetComponent<Animator>().SetInteger("Index", -1);

			// The root of the tagged object is kept, so the chase targets the root's position, not
			// the tagged child's.
			PlayerObj = GameObject.FindGameObjectWithTag("Player").transform.root.gameObject;
		}
	}
	// Update is called once per frame
	void Update () {
		
		if (!PlayerObj) {
			FindPlayer();
		}
		
		if (PlayerObj && !isDeath && isStarted) {
			MoveToNearPlayer();	
		}
	}

	public IEnumerator ApplyDeath () {
		
		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index", 4);

		// The guard stops a second death call from counting the kill or spawning treasure again;
		// the Animator index is still set on every call.
		if (!isDeath) {

			objectSpawner.LoadTreasure(gameObject);

			gameManager.noOfEnemyKilled ++;
			gameManager.CheckForLevelComplete();
			GetComponent<AIBlinkAnimation>().BlinkTheSkinObj();

			// The object lives 4 more seconds, leaving time for the death animation and blinking.
			Destroy (gameObject, 4f);
			isDeath = true;
		
		}
		
		yield return new WaitForSeconds(1.5f);
	}

	public IEnumerator ApplyBigHitAnimation () {
		if (PlayerPrefs.GetString("Sound") == "ON") {
			GetComponent<AudioSource>().Play();
		}
		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index", 3);
		yield return new WaitForSeconds(1.5f);
		if (!isDeath) {
			GetComponent<Animator>().SetInteger("Index", 0);
		}
		isInAttacking = false;
	}
	
	public IEnumerator ApplyHitAnimation () {
		if (PlayerPrefs.GetString("Sound") == "ON") {
			GetComponent<AudioSource>().Play();
		}
		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index", 2);
		yield return new WaitForSeconds(1.5f);
		if (!isDeath) {
			GetComponent<Animator>().SetInteger("Index", 0);
		}
		isInAttacking = false;

	}

	void MoveToNearPlayer () {

		if (isInAttacking) {
			// Speed 0 holds the enemy in place while any hit, attack or death coroutine has
			// isInAttacking set.
			AiAgent.speed = 0;
		}else {
			AiAgent.speed = 3.5f;
			AiAgent.SetDestination (PlayerObj.transform.position );
			GetComponent<Animator>().SetInteger("Index", -1);
		}

		// The isInAttacking check stops a new attack from starting every frame while one is
		// already running.
		if (AiAgent.isActiveAndEnabled && AiAgent.remainingDistance <= 2 && !isInAttacking) {
			StartCoroutine (AttackPlayer());
		}

	}
	IEnumerator AttackPlayer () {
		// The distance is checked again because the coroutine's first step runs right away; if the
		// target has moved away, the flags are cleared and the chase resumes.
		if (AiAgent.remainingDistance <= 2) {
			isInAttackTransition = true;

			
			isInAttacking = true;
			GetComponent<Animator>().SetInteger("Index", 1);
			yield return new WaitForSeconds(1.5f);
			if (!isDeath) {
				GetComponent<Animator>().SetInteger("Index", 0);
			}
			isInAttacking = false;
			isInAttackTransition = false;
		}else {
			isInAttackTransition = false;
			isInAttacking = false;
			AiAgent.SetDestination (PlayerObj.transform.position );
			GetComponent<Animator>().SetInteger("Index", 0);
		}


	}
	
}
