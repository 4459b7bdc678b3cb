using UnityEngine;

public class TGah9Extra : TGAircraftDependency {

    public override void aircraftOnScene()
    {
        // Places the rudder camera behind and above the aircraft, pitched down 20 degrees.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0.25f, 2.74f, -6.84f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
    }
}
