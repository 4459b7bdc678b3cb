/*
 * In the menu scene, raises the blimp's camera target by 10 units at start. Once the aircraft is
 * on scene, it moves the rudder camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGBlimp : TGAircraftDependency
{

	void Start()
    {
        // The name is lowercased first, so any scene whose name contains menuscene in any case
        // counts.
        bool isOnMenu = SceneManager.GetActiveScene().name.ToLower().Contains("menuscene");
        if (isOnMenu)
        {
            transform.Find("target_camera").position += Vector3.up * 10;
        }
    }

	public override void aircraftOnScene()
    {
        // Moves only the rudder camera. Its rotation keeps the prefab value.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.rudder].transform.localPosition = new Vector3(0.9f, 22.8f, -61.6f);
    }
}
