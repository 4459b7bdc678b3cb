/*
 * When the aircraft appears, moves the rudder camera to a fixed offset and keeps its rotation.
 */
using UnityEngine;

public class TGSomeHelicoptersRudder : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0.16f, 3.13f, -8.81f);
    }
}
