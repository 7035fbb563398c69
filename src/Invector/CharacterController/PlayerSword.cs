using UnityEngine;

namespace Invector.CharacterController
{
public class PlayerSword : MonoBehaviour {

	// ATTACH TO SWORD NOT CHARACTER 
	public Collider playerCollider;
	
	void Awake()
	{

		// Stops the sword from colliding with the body that holds it.
		Physics.IgnoreCollision(GetComponent<Collider>(),playerCollider);		
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// COLLISION DETECTED ONLY WHEN THE COMBO HITS ENABLE COLLIDER  
	

	void OnTriggerEnter(Collider col)
	{    

		// Damage applies only during a combo; the sword's root object must carry a
		// ThirdPersonController.
		if(col.gameObject.GetComponent<AIBones>() && transform.root.GetComponent<ThirdPersonController>().isCombos())
		{
		col.gameObject.GetComponent<AIBones>().MakeItDamage();
		}

		
	
	}	
	
}
}
