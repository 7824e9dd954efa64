// Stand-in for the billing and DLC services: nothing is ever bought.
public class DLCService
{
	static DLCService _instance;
	public static DLCService instance { get { return _instance ?? (_instance = new DLCService()); } }
	public void init() { }
}

public class PurchasableItem
{
	public string localizedPriceString;
}

public static class Unibiller
{
	public static PurchasableItem GetPurchasableItemById(string id) { return new PurchasableItem { localizedPriceString = "$1.99" }; }
}
