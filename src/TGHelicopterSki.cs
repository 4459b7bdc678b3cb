/*
 * Flags the scene aircraft as a ski helicopter when it appears.
 */
using UnityEngine;

public class TGHelicopterSki : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.IsSkiHelicopter = true;
    }
}
