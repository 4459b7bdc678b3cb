/*
 * Shows the sky's time of day as a 12-hour clock, both as text and through HUDWeaterTime. The
 * display refreshes about once per in-game minute, with the interval derived from the sky's day
 * length. ForceUpdate pushes the timer past that interval so the next Update refreshes.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class HUDClock : MonoBehaviour
{
    private TOD_Sky skydome;
    private TOD_Time skydome_Time;
    public TextMeshProUGUI textoClock;
    public HUDWeaterTime hudWeaterTime;
    private int hora;
    private float delay, delayTime;
    private string amPm;
    private float minFact;
    private int minuto;

    private StringBuilder timeStringBuilder;

    public void ForceUpdate()
    {
        delay = 100f;
    }

    private void Start()
    {
        skydome = TOD_Sky.Instance;
        skydome_Time = FindObjectOfType<TOD_Time>();
        delay = 0f;
        timeStringBuilder = new StringBuilder(16, 16);
        // Real seconds per in-game minute. For example, a 24-minute day gives 60 / (1440 / 24) = 1
        // second.
        delayTime = 60f / (1440f / skydome_Time.DayLengthInMinutes);
    }

    private void Update()
    {
        delay += Time.deltaTime;
        if (delay > delayTime)
        {
            delay = 0;

            hora = (int)skydome.Cycle.Hour;
            minFact = skydome.Cycle.Hour - hora;
            // The fractional hour becomes whole minutes, and the multiply and divide by 100 cancel
            // out. For example, 14.75 gives 0.75 * 60 = 45.
            minuto = (int)(minFact * 100 * 60 / 100);
            // Hour 0 shows as 12 AM, hour 12 as 12 PM, and hours 13 to 23 drop by 12. For example,
            // 14 becomes 2 PM.
            if (hora >= 0 && hora < 1)
            {
                amPm = " AM";
                hora = 12;
            }
            else if (hora >= 1 && hora < 12)
            {
                amPm = " AM";
            }
            else if (hora >= 12 && hora < 13)
            {
                amPm = " PM";
                hora = 12;
            }
            else if (hora >= 13)
            {
                amPm = " PM";
                hora -= 12;
            }

            hudWeaterTime.hour = hora;
            hudWeaterTime.minute = minuto;
            // HUDWeaterTime takes 1 for AM and -1 for PM.
            hudWeaterTime.amPm = amPm == " AM" ? 1 : -1;
            hudWeaterTime.updateScreen();

            timeStringBuilder.Clear();
            timeStringBuilder.Concat(hora);
            timeStringBuilder.Append(":");
            timeStringBuilder.Concat(minuto, 2);
            timeStringBuilder.Append(amPm);
            textoClock.SetText(timeStringBuilder);
        }
    }
}
