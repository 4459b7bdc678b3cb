/*
 * Once the aircraft is on scene, moves the turbine camera to local z 11.2 and yaws it -161.565
 * degrees, so it faces roughly back along z.
 */
using UnityEngine;

public class TGF35Extra : TGAircraftDependency
{

    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(2.67f, 1.32f, 11.2f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.Euler(0, -161.565f, 0);
    }
}
