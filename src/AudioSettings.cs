/*
 * Loads saved volume and unit choices from PlayerPrefs into the sliders when the object is
 * enabled. Each frame it copies the slider values into static fields and percentage labels. Saving
 * writes everything back and hides the object. The speed and distance handlers set unit
 * multipliers and abbreviations on TGGameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AudioSettings: MonoBehaviour {

    public TextMeshProUGUI masterVolumePercentage;
    public TextMeshProUGUI musicVolumePercentage;
    public TextMeshProUGUI sfxVolumePercentage;

    /// <summary>
    /// Static so other code can read the current volumes; Update overwrites them from the sliders
    /// every frame, so they follow the slider before anything is saved.
    /// </summary>
    public static float masterVolumeValue;
    public static float musicVolumeValue;
    public static float sfxVolumeValue;

    public Slider masterVolumeSlider;
    public Slider musicVolumeSlider;
    public Slider sfxVolumeSlider;

    public Slider speedValueSlider;
    public Slider distanceValueSlider;

    void OnEnable() {
        SetupValues();
    }

    public void SetupValues() {

        if (PlayerPrefs.HasKey("MASTER_VOLUME")) {
            masterVolumeValue = PlayerPrefs.GetFloat("MASTER_VOLUME");
        }
        else {
            // A missing key falls back to 1, shown as 100 %.
            masterVolumeValue = 1;
        }

        if (PlayerPrefs.HasKey("MUSIC_VOLUME"))
        {
            musicVolumeValue = PlayerPrefs.GetFloat("MUSIC_VOLUME");
        }
        else {
            musicVolumeValue = 1;
        }

        if (PlayerPrefs.HasKey("SFX_VOLUME"))
        {
            sfxVolumeValue = PlayerPrefs.GetFloat("SFX_VOLUME");
        }
        else
        {
            sfxVolumeValue = 1;
        }

        // The unit sliders change only when a saved choice exists; otherwise they keep whatever
        // value they already had.
        if (PlayerPrefs.HasKey("DISTANCE_UNITS"))
        {
            distanceValueSlider.value = PlayerPrefs.GetInt("DISTANCE_UNITS");
        }

        if (PlayerPrefs.HasKey("SPEED_UNITS")) {
            speedValueSlider.value = PlayerPrefs.GetInt("SPEED_UNITS");
        }

        masterVolumeSlider.value = masterVolumeValue;
        musicVolumeSlider.value = musicVolumeValue;
        sfxVolumeSlider.value = sfxVolumeValue;
    }

    public void SpeedValueChanged() {
        // Slider value 0 keeps knots with multiplier 1; any other value picks km/h, since 1 knot
        // is 1.852 km/h.
        if (speedValueSlider.value == 0)
        {
            TGGameManager.VelocityValueMultiplier = 1f;
            TGGameManager.VelocityAbbreviation = "kts";
        }
        else {
            TGGameManager.VelocityValueMultiplier = 1.852f;
            TGGameManager.VelocityAbbreviation = "km/h";

        }
    }

    public void DistanceValueChanged()
    {
        if (distanceValueSlider.value == 0)
        {
            // Value 0 picks feet, so metres are scaled by 3.2808, e.g. 100 m shows as 328.08 ft;
            // otherwise metres stay as they are.
            TGGameManager.DistanceValueMultiplier = 3.2808f;
            TGGameManager.DistanceAbbreviation = "ft";
        }
        else
        {
            TGGameManager.DistanceValueMultiplier = 1;
            TGGameManager.DistanceAbbreviation = "m";
        }
    }

    void Update () {

        masterVolumeValue = masterVolumeSlider.value;
        musicVolumeValue = musicVolumeSlider.value;
        sfxVolumeValue = sfxVolumeSlider.value;

        // The cast truncates, so 0.756 shows as "75 %".
        masterVolumePercentage.text = (int)(masterVolumeValue * 100) + " %";
        musicVolumePercentage.text = (int)(musicVolumeValue * 100) + " %";
        sfxVolumePercentage.text = (int)(sfxVolumeValue * 100) + " %";
    }

    public void SaveValues() {

        PlayerPrefs.SetFloat("MASTER_VOLUME", masterVolumeValue);
        PlayerPrefs.SetFloat("MUSIC_VOLUME", musicVolumeValue);
        PlayerPrefs.SetFloat("SFX_VOLUME", sfxVolumeValue);

        // The cast truncates the slider value, so the saved unit is a whole number.
        PlayerPrefs.SetInt("DISTANCE_UNITS", (int)distanceValueSlider.value);
        PlayerPrefs.SetInt("SPEED_UNITS", (int)speedValueSlider.value);

        // Deactivating after saving closes this settings panel.
        this.gameObject.SetActive(false);
    }
}
