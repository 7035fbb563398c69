using UnityEngine;

/// <summary>
/// Gem packs through in-app billing; only a paid purchase credits the pack, through StorePanel.
/// </summary>
public class JInApp : MonoBehaviour
{
	public void PurchaseGemPack (int packNo)
	{
		InAppBilling.Purchase ("gempack" + packNo, (productId, paid) => {
			if (paid && FindObjectOfType<StorePanel> ()) {
				FindObjectOfType<StorePanel> ().ItemPurchaseSuccessfully (packNo);
			}
		});
	}
}
