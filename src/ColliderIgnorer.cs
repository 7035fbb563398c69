/*
 * Turns off physics contacts between this object's collider and the assigned one at startup.
 */
using UnityEngine;

public class ColliderIgnorer : MonoBehaviour {
	public Collider colliderT;
	void Awake()
	{
		Physics.IgnoreCollision(GetComponent<Collider>(), colliderT );
	}
}
