/*
 * Multiplies the scene aircraft's pitch effect by 2.2 and its roll effect by 1.5 once it appears.
 */
using UnityEngine;

public class TGAirRaceChangeFlight : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.m_PitchEffect = TGAircraft.aircraft.m_PitchEffect * 2.2f;
        TGAircraft.aircraft.m_RollEffect = TGAircraft.aircraft.m_RollEffect * 1.5f;
    }
}
