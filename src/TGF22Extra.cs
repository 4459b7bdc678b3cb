/*
 * Once the aircraft is on scene, moves the turbine camera to local z 12.35 and yaws it -158.374
 * degrees, so it faces roughly back along z.
 */
using UnityEngine;

public class TGF22Extra : TGAircraftDependency {

    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(3.83f, 1.99f, 12.35f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.Euler(0, -158.374f, 0);
    }

}
