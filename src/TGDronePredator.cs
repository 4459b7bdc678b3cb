using UnityEngine;

public class TGDronePredator : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        // Uses the same slot 6 offset and yaw as the Guardian drone. Only slot 3 is different.
        TGAircraft.aircraft.cameraManager.order[3].transform.localPosition = new Vector3(0f, 1.96f, -4.54f);
        TGAircraft.aircraft.cameraManager.order[3].transform.localRotation = Quaternion.Euler(20, 0, 0);

        TGAircraft.aircraft.cameraManager.order[6].transform.localPosition = new Vector3(-4.26f, 2.59f, -6.47f);
        TGAircraft.aircraft.cameraManager.order[6].transform.localRotation = Quaternion.Euler(0, 60.092f, 0);
    }
}
