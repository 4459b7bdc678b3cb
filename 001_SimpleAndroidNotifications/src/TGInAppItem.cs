/// <summary>
/// One item sold in the store: its store bundle id and, for hour packs, the flight hours it adds.
/// </summary>
public class TGInAppItem
{
	public string bundle;
	public int currencyPurchaseAmount;
}
