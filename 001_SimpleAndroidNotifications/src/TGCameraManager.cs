using UnityEngine;

/// <summary>
/// Switches the game camera between the aircraft's camera mounts. order holds one mount per
/// TGAircraftFacade.Cameras value; the game camera is moved onto the chosen mount.
/// </summary>
public class TGCameraManager : MonoBehaviour
{
	public GameObject[] order;
	public Camera gameCamera;

	/// <summary>
	/// The last camera the player chose; the game returns to it after a camera it chose itself
	/// (for example the crash cinematics).
	/// </summary>
	[HideInInspector]
	public int previousCamera = (int)TGAircraftFacade.Cameras.orbit;

	private bool cabine;

	void Start()
	{
		TGAircraftFacade.changeCamera(TGAircraftFacade.Cameras.orbit, true);
	}

	/// <summary>
	/// The cockpit mount shows the cabin camera (TGGameCamera.setCameraCabine) and marks the
	/// cockpit view for the sounds; the wing mount is the passenger's view.
	/// </summary>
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
		TGGameCamera.isCameraCockpit = cockpit;
		TGGameCamera.isCameraPassanger = index == (int)TGAircraftFacade.Cameras.wing;
		TGAircraftFacade.isCockpitCamera = cockpit;

		if (playerChoice)
		{
			previousCamera = index;
		}
	}
}
