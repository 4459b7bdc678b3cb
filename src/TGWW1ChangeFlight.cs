/*
 * When the aircraft is on scene, multiplies pitch effect by 1.75 and roll by 1.25.
 */
using UnityEngine;

public class TGWW1ChangeFlight : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.m_PitchEffect = TGAircraft.aircraft.m_PitchEffect * 1.75f;
        TGAircraft.aircraft.m_RollEffect = TGAircraft.aircraft.m_RollEffect * 1.25f;
    }
}
