/*
 * When the aircraft appears, multiplies engine power by 1.5, pitch effect by 2.1 and roll effect
 * by 1.5, then moves the rudder and gear cameras.
 */
using UnityEngine;

public class TGWW2ChangeFlight : TGAircraftDependency {

    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.m_MaxEnginePower = TGAircraft.aircraft.m_MaxEnginePower * 1.5f;
        TGAircraft.aircraft.m_PitchEffect = TGAircraft.aircraft.m_PitchEffect * 2.1f;
        TGAircraft.aircraft.m_RollEffect = TGAircraft.aircraft.m_RollEffect * 1.5f;
        // The rudder camera keeps its rotation. Only the gear camera also gets a new angle.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0.24f, 3.43f, -9.04f);

        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.gear].transform.localPosition = new Vector3(2.34f, 1.45f, -4.59f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.gear].transform.localRotation = Quaternion.Euler(-0.712f, -25.023f, -3.222f);
    }
}
