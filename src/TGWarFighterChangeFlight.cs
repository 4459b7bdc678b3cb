/*
 * Once the aircraft is on scene, doubles engine power and scales pitch ×4, roll ×1.75 and banked
 * turn ×3; each call compounds these.
 */
using UnityEngine;

public class TGWarFighterChangeFlight : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.m_MaxEnginePower = TGAircraft.aircraft.m_MaxEnginePower * 2;
        TGAircraft.aircraft.m_PitchEffect = TGAircraft.aircraft.m_PitchEffect * 4;
        TGAircraft.aircraft.m_RollEffect = TGAircraft.aircraft.m_RollEffect * 1.75f;
        TGAircraft.aircraft.m_BankedTurnEffect = TGAircraft.aircraft.m_BankedTurnEffect * 3;
    }
}
