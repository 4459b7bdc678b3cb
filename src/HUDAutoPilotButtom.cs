/*
 * Holds one adjustable autopilot target behind plus and minus buttons. A press steps the value
 * once, and while the button is held, Update repeats the step until buttonRelease. Values wrap
 * from one end of the range to the other. The label shows the value converted by the game
 * manager's speed or distance multiplier, and any step marks the value as set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class HUDAutoPilotButtom : MonoBehaviour {

	public float minValue, maxValue, step = 1;
	public bool isSet;
	public float autoPilotValue;
	public TextMeshProUGUI textValue;
	private bool isPlusStarted, isMinusStarted;
	private int ctd;
    public bool IsIAS;
    public bool IsAltitude;

    private void Start()
    {
        textValue.text = "Not Set";
    }

    public void plusStarted()
	{
        HUDClickSound.playClickSound();
        isPlusStarted = true;
		plus();
	}
	
	public void minusStarted()
	{
        HUDClickSound.playClickSound();
        isMinusStarted = true;
		minus();
	}
    private void Update() {
		ctd++;
		// plus and minus reset ctd to 1, so the first repeat comes five frames after a press and
		// later ones every six frames.
		if(ctd %6 == 0){
			if(isPlusStarted){
				plus();
			}
			
			if(isMinusStarted){
				minus();
			}
		}
	}

    public void UpdateText(float Value)
    {
        if (IsIAS)
        {
            // IAS labels show half the stored value times the velocity multiplier, truncated. For
            // example, 300 with multiplier 1 shows 150.
            textValue.text = ("" + (int)(Value * 0.5f * TGGameManager.VelocityValueMultiplier));
        }
        else
        {
            if (IsAltitude)
            {
                textValue.text = ("" + (int)(Value * TGGameManager.DistanceValueMultiplier));
            }
            else
            {
                textValue.text = ("" + (int)Value);
            }
        }
    }

    public void plus()
	{
		autoPilotValue += step;
		if(autoPilotValue > maxValue)
		{
			// Stepping past the top wraps to minValue. For example, heading 359 plus 1 gives 0.
			autoPilotValue = minValue;
		}

        if (IsIAS)
        {
            textValue.text = ("" + autoPilotValue * 0.5f * TGGameManager.VelocityValueMultiplier);
        }
        else
        {
            if (IsAltitude)
            {
                // The altitude label is the converted value minus 36. For example, with multiplier
                // 1, an autoPilotValue of 1000 shows 964.
                textValue.text = ("" + (autoPilotValue * TGGameManager.DistanceValueMultiplier - 36));
            }
            else
            {
                textValue.text = ("" + autoPilotValue);
            }
        }
        isSet = true;
		ctd = 1;
	}
	
	public void minus()
	{
		autoPilotValue -= step;
		if(autoPilotValue < minValue)
		{
			autoPilotValue = maxValue;
        }

        if (IsIAS)
        {
            textValue.text = ("" + autoPilotValue * 0.5f * TGGameManager.VelocityValueMultiplier);
        }
        else
        {
            if (IsAltitude)
            {
                textValue.text = ("" + (autoPilotValue * TGGameManager.DistanceValueMultiplier - 36));
            }
            else
            {
                textValue.text = ("" + autoPilotValue);
            }
        }
        isSet = true;
		ctd = 1;
	}

	public void buttonRelease()
	{
		isPlusStarted = false;
        isMinusStarted = false;
	}
}
