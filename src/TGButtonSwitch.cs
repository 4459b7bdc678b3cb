/*
 * Switches between the on and off images each time it is clicked, playing a click sound, and shows
 * the state that isOn holds at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TGButtonSwitch : MonoBehaviour {

	public Image on;
	public Image off;
	public bool isOn=true;
	// Use this for initialization
	void Start () {
		changeState();
	}
	
	 public void onClick () {
		HUDClickSound.playClickSound ();
		isOn=!isOn;
		changeState ();


	}

	public void changeState(){
		on.enabled=isOn;
		off.enabled=!isOn;
	}
}
