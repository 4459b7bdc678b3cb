/*
 * Autopilot panel toggle that shows its background only while enabled. Changing the value does
 * nothing further.
 */
using UnityEngine;

public class HUDAutoPilot : HUDButtonToggle {
	public GameObject background;

    public override void onEnable()
    {
        background.SetActive(true);
    }

    public override void onDisable()
    {
        background.SetActive(false);
    }

    public override void changeValue()        
    {
    }
}
