using UnityEngine;

/// <summary>
/// Marks a bone of an enemy that the sword can hit; the hit goes to AIDamage on the enemy's root.
/// </summary>
public class AIBones : MonoBehaviour {

	public void MakeItDamage()
	{
		transform.root.GetComponent<AIDamage>().DamageBy(gameObject);
	}
}
