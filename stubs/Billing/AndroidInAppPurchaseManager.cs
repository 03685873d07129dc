// Stand-in for the store's in-app billing (Stan's Assets Android Native AndroidInAppPurchaseManager over Google Play Billing).
// No store here: every purchase answers unpaid (fails), unless a test's own call (SetPurchasePaid) pays the next purchase
// of that product. The result comes back to the callback given with the purchase, as the plugin reports it.
using System;
using System.Collections.Generic;

public class BillingResult
{
	public string Sku;
	public bool IsSuccess;
}

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

	// Products the game asked to buy, in order.
	public readonly List<string> l_PurchaseRequest = new List<string>();

	readonly List<string> paid = new List<string>();

	// Test-only: the next purchase of this product is paid.
	public void SetPurchasePaid(string sku)
	{
		paid.Add(sku);
	}

	public void Purchase(string sku, Action<BillingResult> onResult)
	{
		l_PurchaseRequest.Add(sku);
		onResult(new BillingResult { Sku = sku, IsSuccess = paid.Remove(sku) });
	}
}
