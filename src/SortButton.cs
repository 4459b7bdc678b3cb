/*
 * Shows the on sprite when clicked and the off sprite when Deselect is called. Turning other
 * buttons off is left to the caller.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SortButton : MonoBehaviour, IPointerClickHandler
{
    public enum SortType
    {
        TimeAscending,
        TimeDescending,
        CashAscending,
        CashDescending
    }

    public SortType type;
    public GPSMissionsManager manager;

    public Sprite onImage;
    public Sprite offImage;
    public Image myImage;

    public void OnPointerClick(PointerEventData eventData)
    {
        myImage.sprite = onImage;
    }

    public void Deselect()
    {
        myImage.sprite = offImage;
    }
}
