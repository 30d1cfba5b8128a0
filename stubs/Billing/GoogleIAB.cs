// Stand-in for the store billing plugin: no store is reached, so a purchase stays unpaid; only a test's own MarkPaid call completes one.
using System.Collections.Generic;

public static class GoogleIAB
{
	public static event System.Action<List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event System.Action<string> billingResponseEvent;

	static readonly List<string> s_lsPending = new List<string>();

	public static void init(string publicKey)
	{
	}

	/// <summary>
	/// With no store behind it, the inventory holds none of the asked products.
	/// </summary>
	public static void queryInventory(string[] skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(new List<GoogleSkuInfo>());
	}

	/// <summary>
	/// The purchase waits unanswered, so the caller's wait runs out.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		s_lsPending.Add(sku);
	}

	public static void consumeProduct(string sku)
	{
	}

	/// <summary>
	/// A test's call: answers a waiting purchase with the given store response.
	/// </summary>
	public static bool MarkPaid(string sku, string response)
	{
		if (!s_lsPending.Remove(sku))
			return false;
		if (billingResponseEvent != null)
			billingResponseEvent(response);
		return true;
	}
}
