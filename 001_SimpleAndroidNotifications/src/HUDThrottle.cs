using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD throttle slider: moving it sets the aircraft's throttle.
/// </summary>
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
