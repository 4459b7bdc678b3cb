/*
 * Base class for HUD toggle buttons. Subclasses supply onEnable, onDisable and changeValue, while
 * the base swaps the clicked and normal images and tracks isEnable. A click flips the state,
 * unless allowDisable blocks turning it off, then calls changeValue. Enabling a button with
 * isSwitch off disables each sibling that is affected by others, so it acts like a radio button.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class HUDButtonToggle : MonoBehaviour
{
    public bool startEnable;
    private int myId;
    public Image clicked;
    public Image normal;
    public UIBitmapFont valueText;
    [HideInInspector]
	public bool isEnable;

    public bool isSwitch = true;
    public bool isAffectedByOthers = true;
    public bool allowDisable = true;
    private HUDButtonToggle[] otherButtons;
    private static int id = 0;

    public abstract void changeValue();

    public abstract void onEnable();
    public abstract void onDisable();

    private void Awake()
	{
		id++;
		myId = id;
		otherButtons = transform.parent.GetComponentsInChildren<HUDButtonToggle>();
		// onDisable runs for every button during Awake, even for ones that start enabled.
		disable();
		if(startEnable)
		{
			enable();
		}
	}
	
	public void onClick()
	{
		changeState();
	}
	
	public void enable()
	{
		clicked.enabled = true;
		normal.enabled = false;
		isEnable = true;
		onEnable();
		for (int i = 0; i < otherButtons.Length; i++)
		{
			if(otherButtons[i].myId != myId && !isSwitch && otherButtons[i].isAffectedByOthers)
			{
                otherButtons[i].disable();
            }
		}
    }
	
	public void disable()
	{
		clicked.enabled = false;
		normal.enabled = true;
        isEnable = false;
        onDisable();
    }
	
	public void changeState(){
		if(!allowDisable && isEnable)
		{
			return;
		}
		if(isEnable){
			disable();
		}else{
			enable();
		}

		changeValue();
    }
}
