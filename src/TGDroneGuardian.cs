using UnityEngine;

public class TGDroneGuardian : TGAircraftDependency
{

    public override void aircraftOnScene()
    {
        // Scales the current engine power by 1.5, so repeated calls compound.
        TGAircraft.aircraft.m_MaxEnginePower = TGAircraft.aircraft.m_MaxEnginePower * 1.5f;

        // The rudder camera is tilted down 20 degrees. The turbine camera is turned about 60
        // degrees to look at the side.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0f, 3.26f, -8.12f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localRotation = Quaternion.Euler(20, 0, 0);

        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(-4.26f, 2.59f, -6.47f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.Euler(0, 60.092f, 0);
    }
}
