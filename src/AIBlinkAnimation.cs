using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks a dying enemy's skin until the enemy is removed.
/// </summary>
public class AIBlinkAnimation : MonoBehaviour {
	public GameObject skinObj;
	public float blinkTime = 0.15f;

	public void BlinkTheSkinObj()
	{
		StartCoroutine(Blink());
	}

	// Ends with the enemy, since a coroutine stops when its object is destroyed.
	IEnumerator Blink()
	{
		while (true)
		{
			skinObj.SetActive(!skinObj.activeSelf);
			yield return new WaitForSeconds(blinkTime);
		}
	}
}
