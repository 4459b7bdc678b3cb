using UnityEngine;

public class TGch47 : TGAircraftDependency {

    void Start()
    {
        // Assumes a TGMouseOrbit exists in the scene. The result is cast and used without a null
        // check.
        TGMouseOrbit mouse = (TGMouseOrbit)FindObjectOfType(typeof(TGMouseOrbit));
        // Adds the current distance on top, so the first orbit distance grows by one distance.
        mouse.sumFirstDistance += mouse.distance;
    }

    public override void aircraftOnScene()
    {
        // Places the rudder, turbine and wing cameras for this airframe. Their rotations keep the prefab
        // values.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0, 10.18f, -25.26f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(4.19f, 8.59f, -1.51f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.wing].transform.localPosition = new Vector3(-18.39f, 11.55f, -4.73f);

    }
}
