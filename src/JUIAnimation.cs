using UnityEngine;

/// <summary>
/// Slides its panel piece in to onScreenPosition or out to offScreenPosition with iTween.
/// </summary>
public class JUIAnimation : MonoBehaviour {

	public enum AnimationType { EnterNavBar, ExitNavBar }

	public Vector3 onScreenPosition;
	public Vector3 offScreenPosition;
	public float animationTime = 0.5f;

	public void StartAnimationWithParam(AnimationType type)
	{
		Vector3 to = type == AnimationType.EnterNavBar ? onScreenPosition : offScreenPosition;
		iTween.MoveTo(gameObject, iTween.Hash("x", to.x, "y", to.y, "z", to.z, "time", animationTime, "easetype", "spring"));
	}
}
