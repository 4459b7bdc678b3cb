using TMPro;
using UnityEngine;

/// <summary>
/// Clock of the weather and time panel; the PlayerPrefs keys of the weather settings all start
/// with prefixWeather.
/// </summary>
public class HUDWeaterTime : MonoBehaviour
{
	public static string prefixWeather = "WEATHER_";

	public TextMeshProUGUI textTime;

	/// <summary>
	/// 12-hour clock: hour 1 to 12, amPm 1 for AM and -1 for PM.
	/// </summary>
	[HideInInspector]
	public int hour;
	[HideInInspector]
	public int minute;
	[HideInInspector]
	public int amPm;

	/// <summary>
	/// Shows the clock, e.g. "1:05 PM".
	/// </summary>
	public void updateScreen()
	{
		textTime.text = hour + ":" + (minute < 10 ? "0" + minute : "" + minute) + (amPm == 1 ? " AM" : " PM");
	}
}
