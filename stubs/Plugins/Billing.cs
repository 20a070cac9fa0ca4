// Plain stand-in for the in-app billing plug-in: no store is reached, and it answers unpaid. No
// purchase completes, and nothing is owned unless a test's own call marks it so.
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
	static T made;
	public static T instance => made == null ? made = new T() : made;
}

public class AndroidInventory
{
	readonly HashSet<string> owned = new HashSet<string>();
	public bool IsProductPurchased(string productId) => owned.Contains(productId);

	/// <summary>For tests alone: marks a product as owned, or not.</summary>
	public void SetOwnedForTest(string productId, bool isOwned)
	{
		if (isOwned) owned.Add(productId); else owned.Remove(productId);
	}
}

public class AndroidInAppPurchaseManager
{
	public AndroidInventory inventory { get; } = new AndroidInventory();
	/// <summary>Asks the store for the product; the stand-in answers unpaid.</summary>
	public void purchase(string productId)
	{
		Debug.Log("[billing stand-in] purchase of " + productId + ": not paid");
	}
}

public static class GameBillingManagerExample
{
	public static void purchase(string productId) => SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(productId);
}
