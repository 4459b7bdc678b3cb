// Stand-in for the store (in-app billing) service: it sells nothing and never reports a purchase by
// itself; onPurchasedInApp is raised only by a test calling SimulatePurchaseForTest.
using System;
using UnityEngine;

public class TGBilling : MonoBehaviour
{
	/// <summary>Raised with the store bundle id of a purchased item.</summary>
	public event Action<string> onPurchasedInApp;

	/// <summary>
	/// For tests only: raises onPurchasedInApp as the store would after a purchase of bundle. No
	/// part of the game calls it.
	/// </summary>
	public void SimulatePurchaseForTest(string bundle)
	{
		if (onPurchasedInApp != null)
		{
			onPurchasedInApp(bundle);
		}
	}
}
