/*
 * Tab button that swaps between normal and pressed images. Each instance takes the next value of a
 * shared static counter as its id at Start and begins unpressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDButtonAba : MonoBehaviour {
	public static int idButton=0;
	public Image normal;
	public Image pressed;
	public RectTransform gaveta;
	public int id;
	public bool isButtonPressed;

	void Start () {
		id = idButton++;
		changeState(false);
	}
	
	public void changeState(bool isPressed){
		isButtonPressed = isPressed;
		normal.enabled = !isButtonPressed;
		pressed.enabled = isButtonPressed;
	}
}
