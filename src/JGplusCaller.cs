using UnityEngine;

/// <summary>
/// The native G+ button: created once at a screen position, then shown or hidden.
/// </summary>
public class JGplusCaller : MonoBehaviour
{
	private AN_PlusButton plusButton;

	public void CreateGPlusButton (int x, int y)
	{
		if (IsCreated ()) {
			return;
		}
		plusButton = new AN_PlusButton ("https://play.google.com/store/apps", AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE, x, y);
		plusButton.Show ();
	}

	public bool IsCreated ()
	{
		return plusButton != null;
	}

	public void ShoweButtons ()
	{
		if (plusButton != null) {
			plusButton.Show ();
		}
	}

	public void HideButtons ()
	{
		if (plusButton != null) {
			plusButton.Hide ();
		}
	}
}
