// Stand-in for the in-app billing service under JInApp: no store is reached and nothing is paid.
// Every purchase answers unpaid; only a test's own call to PayNextPurchaseForTest makes one pay.
public static class InAppBilling
{
	public delegate void PurchaseResult(string productId, bool paid);

	static bool payNext;
	public static string lastProductAsked;

	public static void PayNextPurchaseForTest() { payNext = true; }

	public static void Purchase(string productId, PurchaseResult result)
	{
		lastProductAsked = productId;
		bool paid = payNext;
		payNext = false;
		result(productId, paid);
	}
}
