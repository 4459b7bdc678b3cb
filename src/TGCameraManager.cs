using UnityEngine;

public class TGCameraManager : MonoBehaviour
{
	// One camera mount per TGAircraftFacade.Cameras value.
	public GameObject[] order;
	public Camera gameCamera;

	// Player's last choice; the game returns to it after one it made itself (e.g. crash cinematics).
	[HideInInspector]
	public int previousCamera = (int)TGAircraftFacade.Cameras.orbit;

	private bool cabine;

	void Start()
	{
		TGAircraftFacade.changeCamera(TGAircraftFacade.Cameras.orbit, true);
	}

	public void setMainCameraToCameraIndex(int index, bool playerChoice)
	{
		Transform cam = gameCamera.transform;
		cam.SetParent(order[index].transform, false);
		cam.localPosition = Vector3.zero;
		cam.localRotation = Quaternion.identity;

		bool cockpit = index == (int)TGAircraftFacade.Cameras.cockpit;
		if (cockpit != cabine)
		{
			cabine = cockpit;
			gameCamera.GetComponent<TGGameCamera>().setCameraCabine(cockpit);
		}
		// The sounds read these flags.
		TGGameCamera.isCameraCockpit = cockpit;
		TGGameCamera.isCameraPassanger = index == (int)TGAircraftFacade.Cameras.wing;
		TGAircraftFacade.isCockpitCamera = cockpit;

		if (playerChoice)
		{
			previousCamera = index;
		}
	}
}
