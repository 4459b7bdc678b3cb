/*
 * On an unlockmissions purchase event, marks missions unlocked in PlayerPrefs for each family
 * under the scroll content, then refreshes the mission list.
 */
using UnityEngine;

public class UnlockAllMissions : MonoBehaviour
{
	public FlightMissionScrollManager missionScrollManager;

	public Transform familyScrollContent;

	private void Start()
	{
		TGTools.Billing.onPurchasedInApp += TGTools_Billing_onPurchasedInApp;
	}

	private void OnDestroy()
	{
		// The cast checks that Billing still exists during teardown before unsubscribing.
		if ((bool)TGTools.Billing)
		{
			TGTools.Billing.onPurchasedInApp -= TGTools_Billing_onPurchasedInApp;
		}
	}

	private void TGTools_Billing_onPurchasedInApp(string bundle)
	{
		// Once ALL_MISSIONS_CLEARED is set, repeat purchase events do nothing.
		if (bundle == "unlockmissions" && PlayerPrefs.GetInt("ALL_MISSIONS_CLEARED") == 0)
		{
			foreach (Transform item in familyScrollContent)
			{
				// Unlocks mission numbers 1 to 99 for each family, keyed by the child object's
				// name.
				for (int i = 1; i < 100; i++)
				{
					PlayerPrefs.SetInt("MISSION_UNLOCKED_" + item.name + "_" + i, 1);
				}
			}
			PlayerPrefs.SetInt("ALL_MISSIONS_CLEARED", 1);
			PlayerPrefs.Save();
			missionScrollManager.StartUpdateScrollItems(PlayerPrefs.GetString("SELECTED_MISSION_BUNDLE"));
		}
	}
}
