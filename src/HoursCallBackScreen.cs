/*
 * Listens for billing purchases only while enabled. When a purchase matches a known in-app whose
 * bundle contains "packhour", it shows a thank-you with the hours bought.
 */
using UnityEngine;
using TMPro;

public class HoursCallBackScreen : MonoBehaviour {

    public TextMeshProUGUI txt;
    public PilotMessageBox MessageScreen;

    private void OnEnable()
    {
        TGTools.Billing.onPurchasedInApp += Billing_onPurchasedInApp;
    }

    void Billing_onPurchasedInApp(string bundle)
    {
        // Stops at the first matching entry; unknown bundles and non-hour packs show nothing.
        for (int i = 0; i < TGInApps.INAPPS.Length; i++)
        {
            if (TGInApps.INAPPS[i].bundle == bundle)
            {
                if (bundle.Contains("packhour"))
                {

                    MessageScreen.ShowMessage("Thanks for your purchase\n+" + TGInApps.INAPPS[i].currencyPurchaseAmount + "h.");

                    break;
                }
            }
        }
    }

    private void OnDisable()
    {
        // The check skips unsubscribing when the billing object is null.
        if (TGTools.Billing != null)
        {
            TGTools.Billing.onPurchasedInApp -= Billing_onPurchasedInApp;
        }
    }


}
