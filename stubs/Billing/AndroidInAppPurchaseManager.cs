// Stands in for the in-app billing plugin; unpaid unless a test pays.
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

	public readonly List<string> l_PurchaseRequest = new List<string>();

	readonly List<string> paid = new List<string>();

	// Test-only.
	public void SetPurchasePaid(string sku)
	{
		paid.Add(sku);
	}

	public void Purchase(string sku, Action<BillingResult> onResult)
	{
		l_PurchaseRequest.Add(sku);
		// Answers before Purchase returns, while Google Play billing reports the result later.
		onResult(new BillingResult { Sku = sku, IsSuccess = paid.Remove(sku) });
	}
}
