using UnityEngine;

/// <summary>
/// The in-level HUD: the coin that pops on a pickup and the treasure count.
/// </summary>
public class HUDController : MonoBehaviour {
	public GameObject coinAnim;
	public TextMesh noOfTresureTxt;
}
