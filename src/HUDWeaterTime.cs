using TMPro;
using UnityEngine;

public class HUDWeaterTime : MonoBehaviour
{
	// Prefix of the PlayerPrefs keys of the weather settings.
	public static string prefixWeather = "WEATHER_";

	public TextMeshProUGUI textTime;

	// 12-hour clock: hour 1 to 12, amPm 1 for AM and -1 for PM.
	[HideInInspector]
	public int hour;
	[HideInInspector]
	public int minute;
	[HideInInspector]
	public int amPm;

	public void updateScreen()
	{
		textTime.text = hour + ":" + (minute < 10 ? "0" + minute : "" + minute) + (amPm == 1 ? " AM" : " PM");
	}
}
