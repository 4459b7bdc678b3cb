/*
 * Ties the extra to the spoilers. On forces them on and shows the HUD mark, while Off hides the
 * mark and restores the state captured at init.
 */
using UnityEngine;

public class TGF15Break : TGExtra
{
    bool firstBreak;
    public override void initExtra()
    {
        // Saved only once, so Off restores the spoiler state from init time, not the state from
        // before the latest On.
        firstBreak = TGAircraft.aircraft.airplaneController.spoilersON;
    }

    public override void Off()
    {
        TGAircraft.aircraft.airplaneController.setSpoilerHud(false);
        TGAircraft.aircraft.airplaneController.spoilersON = firstBreak;
    }

    public override void On()
    {
        TGAircraft.aircraft.airplaneController.spoilersON = true;
        TGAircraft.aircraft.airplaneController.setSpoilerHud(true);
    }
}
