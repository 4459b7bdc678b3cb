using UnityEngine;

public class TG8kcab : TGAircraftDependency {

    public override void aircraftOnScene()
    {
        // Places the turbine camera for this aircraft, turned 180 degrees to face backwards.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(0f, 1.15f, 4.78f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
    }
}
