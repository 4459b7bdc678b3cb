/*
 * Camera selection button. A click is ignored if its camera is already the last one selected;
 * otherwise it switches the aircraft camera, turns the other buttons off through HUDCamera, and
 * shows this button's on image. The static LastBtnSelected holds the selection shared by all
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDCameraSet : MonoBehaviour {
	public static int idCameraSet;
	public int id;
	public TGAircraftFacade.Cameras cam;
	public Image clicked;
	public HUDCamera hudCameras;
	public Image normal;
    public static TGAircraftFacade.Cameras LastBtnSelected = TGAircraftFacade.Cameras.None;
	public bool isOn;


    void Start()
    {
        id = (int)cam;

        changeState();
    }

    public void Init()
    {
        id = (int)cam;
    }

    public void onClick()
    {
        if (LastBtnSelected == cam)
        {
            return;
        }
        LastBtnSelected = cam;
        HUDClickSound.playClickSound();
        isOn = !isOn;
        TGAircraftFacade.changeCamera(cam, true);
        hudCameras.disableOthers(this);
        changeState();
	}
	
	public void changeState(){
		normal.enabled 	= !isOn;
		clicked.enabled =  isOn;
	}
}
