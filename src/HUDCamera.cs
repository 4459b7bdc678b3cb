using UnityEngine;

public class HUDCamera : MonoBehaviour {
    public HUDCameraSet[] lstCameras;

    private void Start()
    {
        lstCameras = GetComponentsInChildren<HUDCameraSet>();
        // Clearing the last selection lets the first click on any camera button go through.
        HUDCameraSet.LastBtnSelected = TGAircraftFacade.Cameras.None;
    }

    /// <summary>
    /// Allows only one camera at a time, like a switch.
    /// </summary>
    /// <param name="me">The HUDCameraSet Component</param>
    public void disableOthers(HUDCameraSet me){
        for (int i = 0; i < lstCameras.Length; i++) {
            // Ids come from the camera enum value, so two buttons for the same camera would not
            // turn each other off.
            if(lstCameras[i].id != me.id){
                lstCameras[i].isOn = false;
                lstCameras[i].changeState();
            }
        }
    }
}
