using UnityEngine;

/// <summary>
/// Message popup like ToostPanel. On the level-complete screen its OK also opens the claim panel.
/// </summary>
public class AmazingPanel : MonoBehaviour {
	public TextMesh messageTxt;
	public TextMesh stockMsg;

	public void SetMessage(string msg)
	{
		messageTxt.text = msg;
		stockMsg.text = msg;
	}

	void OKAmazingEvent()
	{
		foreach (JUIAnimation anim in transform.GetComponentsInChildren<JUIAnimation>())
		{
			anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
		}
		Destroy(gameObject, 1.25f);

		if (FindObjectOfType<LevelComplete>())
		{
			FindObjectOfType<LevelComplete>().LoadClaimPanel();
		}
	}
}
