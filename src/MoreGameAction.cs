using UnityEngine;

public class MoreGameAction : MonoBehaviour {

	/// <summary>
	/// True while the more-games page is open; the cross-promotion banner ignores taps meanwhile.
	/// </summary>
	public static bool ismoreGameShowing;
}
