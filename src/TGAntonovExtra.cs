using UnityEngine;

public class TGAntonovExtra : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        // Overrides the rudder camera for this airframe, tilted down 20 degrees toward
        // the aircraft.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(19.01f, 17.16f, -54.54f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localRotation = Quaternion.Euler(20, 0, 0);
    }
}
