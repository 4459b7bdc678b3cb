/*
 * Stores the box size and font size from Awake. SetScale sets both to those stored values divided
 * by scale.
 */
using UnityEngine;
using TMPro;

public class TextMeshProFontResizer : MonoBehaviour 
{
    private float originalX;
    private float originalY;
    private float originalFontSize;
    private RectTransform myRectTransform;
    private TextMeshProUGUI myText;

    private void Awake()
    {
        myRectTransform = GetComponent<RectTransform>();
        originalX = myRectTransform.sizeDelta.x;
        originalY = myRectTransform.sizeDelta.y;
        myText = GetComponent<TextMeshProUGUI>();
        originalFontSize = myText.fontSize;
    }

    /// <summary>
    /// Computed from the stored originals, so repeated calls don't compound. Example: scale 2 turns
    /// a 200x50 box with font 36 into 100x25 with font 18.
    /// </summary>
    public void SetScale(float scale)
    {
        myRectTransform.sizeDelta = new Vector2(originalX * 1f / scale, originalY * 1f / scale);
        myText.fontSize = originalFontSize * (1f / scale);
    }

    public void Activate(bool activate)
    {
        gameObject.SetActive(activate);
    }
}
