public class TGInAppItem
{
	public string bundle;
	// Flight hours an hour pack adds.
	public int currencyPurchaseAmount;
}
