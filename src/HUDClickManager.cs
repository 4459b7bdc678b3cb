/*
 * Keeps a static flag for a press outside the UI, set by clicked and cleared by parouClick, and
 * mirrors it into TGAircraftFacade.clickAbleToOrbit.
 */
using UnityEngine;

public class HUDClickManager : MonoBehaviour
{
    public static bool clickOutsideUI = false;

    public RectTransform hudVerde;


    public void clicked()
    {
        clickOutsideUI = true;
        TGAircraftFacade.clickAbleToOrbit = clickOutsideUI;
    }

    public void parouClick()
    {
        clickOutsideUI = false;
        TGAircraftFacade.clickAbleToOrbit = clickOutsideUI;
    }
}
