// Stand-in for the billing and DLC services: nothing is bought unless a test's own call completes a purchase.
using System;
using System.Collections.Generic;

public class DLCService
{
	static DLCService _instance;
	public static DLCService instance { get { return _instance ?? (_instance = new DLCService()); } }
	public void init() { }
}

public class PurchasableItem
{
	public string Id;
	public string localizedPriceString;
}

public static class Unibiller
{
	static readonly HashSet<string> bought = new HashSet<string>();

	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<bool> onTransactionsRestored;

	public static PurchasableItem GetPurchasableItemById(string id) { return new PurchasableItem { Id = id, localizedPriceString = "$1.99" }; }

	public static int GetPurchaseCount(string id) { return bought.Contains(id) ? 1 : 0; }

	// The store's answer to a paid purchase: only a test calls it.
	public static void CompletePurchase(string id)
	{
		bought.Add(id);
		if (onPurchaseComplete != null) onPurchaseComplete(GetPurchasableItemById(id));
	}

	internal static void Reset() { bought.Clear(); onPurchaseComplete = null; onTransactionsRestored = null; }
}
