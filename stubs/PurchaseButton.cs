// Stand-in for the app store's billing service, which is not here: a purchase button whose every
// purchase is answered unpaid, so only onPurchaseFailed runs.
using UnityEngine;

public class PurchaseButton : MonoBehaviour
{
	public string productId;
	public System.Action onPurchaseFailed;

	void OnClick()
	{
		System.Console.WriteLine("The store answers unpaid for " + productId);
		onPurchaseFailed();
	}
}
