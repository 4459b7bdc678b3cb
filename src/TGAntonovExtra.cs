using UnityEngine;

public class TGAntonovExtra : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        // Overrides slot 3 of the camera order for this airframe, tilted down 20 degrees toward
        // the aircraft.
        TGAircraft.aircraft.cameraManager.order[3].transform.localPosition = new Vector3(19.01f, 17.16f, -54.54f);
        TGAircraft.aircraft.cameraManager.order[3].transform.localRotation = Quaternion.Euler(20, 0, 0);
    }
}
