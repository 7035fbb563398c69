using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the level's aim for a few seconds at the start of a level, then slides out and goes.
/// </summary>
public class AimPanel : MonoBehaviour {
	public TextMesh aimTxt;
	public TextMesh strokeAimTxt;
	public float showTime = 3f;

	public void SetAim(string aim)
	{
		aimTxt.text = aim;
		strokeAimTxt.text = aim;
	}

	public void StartAnimationEvent()
	{
		StartCoroutine(PlayInAndOut());
	}

	IEnumerator PlayInAndOut()
	{
		foreach (JUIAnimation anim in GetComponentsInChildren<JUIAnimation>())
		{
			anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
		}
		yield return new WaitForSeconds(showTime);
		foreach (JUIAnimation anim in GetComponentsInChildren<JUIAnimation>())
		{
			anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
		}
		Destroy(gameObject, 1f);
	}
}
