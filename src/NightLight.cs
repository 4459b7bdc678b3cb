/*
 * Sets the light's range to 10. Then, once a second, it enables the light only while the
 * aircraft's directional light intensity is at most 0.3: 0.2 turns it on, 0.5 off.
 */
using UnityEngine;

public class NightLight : TGAircraftDependency
{
    public Light light;

    public override void aircraftOnScene()
    {
        light.range = 10;
        InvokeRepeating("updateLightState", 0.3f, 1f);
    }

    void updateLightState()
    {
        if (TGAircraft.aircraft == null)
            return;

        float intensity = TGAircraft.aircraft.directionalLight.intensity;

        if (intensity <= 0.3)
        {
            light.enabled = true;
        }
        else
        {
            light.enabled = false;
        }
    }
}
