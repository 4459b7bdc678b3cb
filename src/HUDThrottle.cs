/*
 * Every slider change, whether made by the player or by code, passes the slider value to the
 * facade.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDThrottle : MonoBehaviour
{
	public Slider slider;

	void Start()
	{
		slider.onValueChanged.AddListener(delegate { onValueChange(); });
	}

	public void onValueChange()
	{
		TGAircraftFacade.changeThrottle(slider.value);
	}
}
