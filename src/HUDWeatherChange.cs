/*
 * Loads saved time-of-day, date, weather and wind settings from PlayerPrefs and applies them to
 * the TOD_Sky scene sky and to the static wind fields on TGAircraftFacade. Start writes a default
 * set of values the first time, finds the sky and calls updateWeather, and only then publishes the
 * instance through the static weatherChange. updateWeather sets the date at once but starts a
 * repeating cycleHour call. That call moves the sky's hour toward the target in steps until it is
 * within one hour, then snaps to it and stops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using TMPro;

public class HUDWeatherChange : MonoBehaviour {

	public static HUDWeatherChange weatherChange;

	public HUDClock hudClock;
	public float hourHasToBe;
	public int monthHasToBe;
	public int yearHasToBe;
	public int dayHasToBe;
	public int weatherHasToBe;

	public bool initialized;

	private int weather;

	private TOD_Sky sky;
	private TOD_WeatherManager weatherManager;
	private bool isMainMenu;
	void Start () {
		isMainMenu = SceneManager.GetActiveScene().name.Contains("MenuScene");

		// An unset key reads as 0, so the defaults below are written only while the flag has not
		// yet been stored as 1.
		int val=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"VIRGIN");
		if (val==0){
			PlayerPrefs.SetInt(  HUDWeaterTime.prefixWeather+"HOUR", 13);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather+"MINUTE",  0);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather+"AMPM", 1);
			PlayerPrefs.SetInt(  HUDWeaterTime.prefixWeather+"MONTH",  0);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather+"DAY",  4);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "YEAR", 2017);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WEATHER", 1);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "VISIBILITY", 50000);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_SPEED", 0);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_DIRECTION", 180);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_TEMPERATURE", 15);
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_TURBULENCE", 0);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather+"VIRGIN", 1); 
		}


		sky = FindObjectOfType<TOD_Sky>();

		if(sky != null) {
			weatherManager = sky.GetComponent<TOD_WeatherManager>();
			updateWeather();
		}
		weatherChange = this;
		
	}

	public void updateWeather() {

		int hour=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"HOUR",13);

		int minute=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"MINUTE",0);

		int	month=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"MONTH",0);

		int	day=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"DAY",4);

		int	year=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"YEAR",2017);
		weather=999;

		int amPm=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"AMPM",1);
		// Turns the stored 12-hour clock into a 24-hour value: with AMPM 1, hour 12 becomes 0 and
		// other hours stay as they are; otherwise 12 stays 12 and other hours gain 12, so hour 3
		// gives 15.
		hourHasToBe = hour + (amPm == 1 ? (hour == 12 ? -12 : 0) : (hour == 12 ? 0 : 12));
		// Minutes become a fraction of an hour, so 3:30 with AMPM 0 gives 15.5.
		hourHasToBe = hourHasToBe + (minute / 60f);
		// The stored month counts from 0 and the sky counts from 1: 0 becomes 1 and 11 becomes 12,
		// and anything above 11 falls back to 1.
		monthHasToBe = month + 1 > 12 ? 1 : month + 1;
		dayHasToBe = day;
		yearHasToBe=year;

		weatherHasToBe=PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather+"WEATHER",1);

		if(sky != null) {
			sky.Cycle.Month = monthHasToBe;
			sky.Cycle.Day = dayHasToBe;
			sky.Cycle.Year = yearHasToBe;
		}

			
		TGAircraftFacade.windSpeed = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_SPEED",0);
		TGAircraftFacade.windDirection = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_DIRECTION",180);
		TGAircraftFacade.turbulence = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_TURBULENCE",0);


		// The fade time is chosen from the atmosphere before it is reset below, so leaving a storm
		// fades in 1 second and any other change in 10.
		if(weatherManager.Atmosphere == TOD_WeatherManager.AtmosphereType.Storm) {
			weatherManager.FadeTime = 1f;
		} else {
			weatherManager.FadeTime = 10f;
		}

		weather=weatherHasToBe;

		// Resetting to Clear means only weather code 3 ends as Storm; a code outside 0–3 keeps the
		// previous clouds.
		weatherManager.Atmosphere = TOD_WeatherManager.AtmosphereType.Clear;

		switch(weather) {
		case 0:
			weatherManager.Clouds = TOD_WeatherManager.CloudType.None;
			break;
		case 1:
			weatherManager.Clouds = TOD_WeatherManager.CloudType.Few;
			break;
		case 2:
			weatherManager.Clouds = TOD_WeatherManager.CloudType.Scattered;
			break;
		case 3:
			weatherManager.Clouds = TOD_WeatherManager.CloudType.Overcast;
			weatherManager.Atmosphere = TOD_WeatherManager.AtmosphereType.Storm;
			break;
		}

		InvokeRepeating("cycleHour", 0.1f, 0.1f);

	}

	/// <summary>
	/// Each tick compares the sky's hour with the target without wrapping past midnight, so going
	/// from 22 to 2 steps backward through the day. For example, from 6 to 15.5 the hour rises by
	/// 0.9 per tick and reaches 15.0 after ten ticks; the gap is then 0.5, so it snaps to 15.5.
	/// </summary>
	public void cycleHour() {
		float distance = sky.Cycle.Hour - hourHasToBe;

		if(Mathf.Abs(distance) < 1) {
			sky.Cycle.Hour = hourHasToBe;
			TOD_ReflectionProbe.RefreshProbe(isMainMenu);
			CancelInvoke("cycleHour");

		} else if(distance < 0){
			sky.Cycle.Hour += 0.9f;
		} else {
			sky.Cycle.Hour -= 0.9f;
		}


        // The clock is optional and is redrawn on every step so it follows the moving hour.
        if (hudClock)
        {
            hudClock.ForceUpdate();
        }
	}
}
