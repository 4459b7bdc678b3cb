/*
 * Shows and hides a light by scaling its transform to one or to zero. Start picks a start delay
 * from the object's name and calls StartLight. In Blinking mode, turnOn and turnOff schedule each
 * other with Invoke, giving 0.1 s on and 1.2 s off. AlwaysOn and AlwaysOff hold a single state.
 */
using UnityEngine;

public class LightBlinkingHelicopter : MonoBehaviour
{
    float timeOn = 0.1f;
    float timeOff = 1.2f;
    float startDelay;
    public LightBlinkingType blinkingType;
    Transform MyTransform;
    public enum LightBlinkingType { Blinking, AlwaysOn, AlwaysOff };

    void Start()
    {
        timeOn = 0.1f;
        timeOff = 1.2f;
        MyTransform = GetComponent<Transform>();

        // These delays offset each beacon's phase within the shared 1.3 s cycle. Unlisted names,
        // RED_LIGHT and GREEN_LIGHT keep the default delay of 0.
        switch(gameObject.name){
            case "BEACON_TOP":
                startDelay = 0;
                break;
            case "BEACON_BOTTOM":
                startDelay = 0.15f;
                break;
            case "BEACON_RUDDER":
                startDelay = 0.5f;
                break;
            case "BEACON_BACK":
                startDelay = 0.65f;
                break;
            case "BEACON_LANDING_LEFT":
                startDelay = 0.9f;
                break;
            case "BEACON_LANDING_RIGHT":
                startDelay = 0.8f;
                break;
            case "RED_LIGHT":
                break;
            case "GREEN_LIGHT":
                break;
        }

        StartLight();
    }

    /// <summary>
    /// Cancelling any pending turnOn before scheduling a new one stops a repeated call from queuing
    /// an extra turnOn.
    /// </summary>
    public void StartLight()
    {
        switch (blinkingType)
        {
            case LightBlinkingType.Blinking:
                CancelInvoke("turnOn");
                Invoke("turnOn", startDelay);
                break;
            case LightBlinkingType.AlwaysOn:
                turnOn();
                break;
            case LightBlinkingType.AlwaysOff:
                turnOff();
                break;
        }
    }

    void turnOn()
    {
        // Scaling to one or zero shows or hides the light instead of enabling or disabling the
        // object, so this script keeps running.
        MyTransform.localScale = Vector3.one;
        switch (blinkingType)
        {
            case LightBlinkingType.Blinking:
                CancelInvoke("turnOff");
                Invoke("turnOff", timeOn);
                break;
            case LightBlinkingType.AlwaysOn:
              break;
            case LightBlinkingType.AlwaysOff:
                // An AlwaysOff light that reaches turnOn is hidden again at once, for example when
                // a pending Invoke fires after blinkingType has changed.
                turnOff();
                break;
        }
    }

    void turnOff()
    {
        MyTransform.localScale = Vector3.zero;
        switch (blinkingType)
        {
            case LightBlinkingType.Blinking:
                CancelInvoke("turnOn");
                Invoke("turnOn", timeOff);
                break;
            case LightBlinkingType.AlwaysOn:
                // An AlwaysOn light that reaches turnOff is shown again at once, for example when
                // a pending Invoke fires after blinkingType has changed.
                turnOn();
                break;
            case LightBlinkingType.AlwaysOff:
                break;
        }
    }
}
