using UnityEngine;

public class TG8kcab : TGAircraftDependency {

    public override void aircraftOnScene()
    {
        // Places camera slot 6 for this aircraft, turned 180 degrees to face backwards.
        TGAircraft.aircraft.cameraManager.order[6].transform.localPosition = new Vector3(0f, 1.15f, 4.78f);
        TGAircraft.aircraft.cameraManager.order[6].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
    }
}
