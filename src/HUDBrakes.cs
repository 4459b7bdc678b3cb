/*
 * Brake toggle whose label shows BRAKES, with ON on a second line while enabled. The facade's tire
 * brake flag follows the toggle state.
 */
using System;

public class HUDBrakes : HUDButtonToggle
{
    public override void onEnable()
    {
    }

    public override void onDisable()
    {
        valueText.text = "BRAKES";
        TGAircraftFacade.tiresBrake = false;
    }

    public override void changeValue()        
    {
        valueText.text = ("BRAKES" + Environment.NewLine + "" + (isEnable ? "ON" : string.Empty));
        TGAircraftFacade.tiresBrake = isEnable;
    }
}
