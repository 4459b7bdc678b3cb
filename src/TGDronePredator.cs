using UnityEngine;

public class TGDronePredator : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        // Uses the same turbine camera offset and yaw as the Guardian drone. Only the rudder
        // camera is different.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0f, 1.96f, -4.54f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localRotation = Quaternion.Euler(20, 0, 0);

        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(-4.26f, 2.59f, -6.47f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.Euler(0, 60.092f, 0);
    }
}
