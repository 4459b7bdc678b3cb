/*
 * Counts menu starts in PlayerPrefs and may show an interstitial after a recent game.
 */
using UnityEngine;

public class MenuClearTouch : MonoBehaviour {

    public AirplanesTypesScrollManager airplanesScrollManager;
    public FlightMissionScrollManager missionsScrollManager;

    private void Start()
    {
       // A missing key reads as 0, so the fourth start sees 3 and is the first to show an ad.
       var values = PlayerPrefs.GetInt("MENU_SHOW_TIMES");

        if(values > 2)
        {
            if (TGGameManager.RecentPlayedGame)
            {
                TGTools.Ads.ShowInterstitial(true);
            }
        }

        PlayerPrefs.SetInt("MENU_SHOW_TIMES", ++values);

        airplanesScrollManager.HideAirplanesTypeBar();

    }

    public void ClearTouches() {

        airplanesScrollManager.HideAirplanesTypeBar();
    }
}
