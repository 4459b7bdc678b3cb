/// <summary>
/// Catalogue of in-app products: each store bundle id and the flight hours it grants. The mission
/// unlock grants none.
/// </summary>
public static class TGInApps
{
	public static readonly TGInAppItem[] INAPPS =
	{
		new TGInAppItem { bundle = "unlockmissions", currencyPurchaseAmount = 0 },
		new TGInAppItem { bundle = "packhour5", currencyPurchaseAmount = 5 },
		new TGInAppItem { bundle = "packhour20", currencyPurchaseAmount = 20 },
		new TGInAppItem { bundle = "packhour50", currencyPurchaseAmount = 50 }
	};
}
