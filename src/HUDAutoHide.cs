/*
 * Fades out the Image and TextMeshProUGUI components under the configured elements once no touch
 * has been seen for hideHudTime seconds, and fades them back in when a touch arrives. Start
 * collects the components once. When a fade-out begins, their current alphas are recorded so the
 * fade-in knows how far each one may rise. A single shared opacity value moves by Time.deltaTime
 * each frame, so a full fade takes about one second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HUDAutoHide : MonoBehaviour
{
    public bool autoHide;
    public float hideHudTime;
    public GameObject[] elementsToHide;
    private float counter, opacity;
    private bool hiding;
    List<Image> imageList = new List<Image>();
    List<TextMeshProUGUI> textList = new List<TextMeshProUGUI>();
    float[] imagesAlpha, textsAlpha;
    Color color;
    float currentOpacity;

    private void GetReferences()
    {
        imageList.Clear();
        textList.Clear();

        for (int i = 0; i < elementsToHide.Length; i++)
        {
            // Passing true includes inactive children, so components on currently hidden objects
            // are faded too.
            var _images = elementsToHide[i].GetComponentsInChildren<Image>(true);
            var _texts = elementsToHide[i].GetComponentsInChildren<TextMeshProUGUI>(true);
            for (int j = 0; j < _images.Length; j++)
            {
                imageList.Add(_images[j]);
            }
            for (int j = 0; j < _texts.Length; j++)
            {
                textList.Add(_texts[j]);
            }
        }
    }

    /// <summary>
    /// Snapshots the alpha of each collected component when hiding starts. The fade-in compares
    /// against these values by index, so the arrays must stay aligned with imageList and textList.
    /// </summary>
    private void GetCurrentOpacity()
    {
        imagesAlpha = new float[imageList.Count];
        textsAlpha = new float[textList.Count];
        for (int i = 0; i < imagesAlpha.Length; i++)
        {
            imagesAlpha[i] = imageList[i].color.a;
        }
        for (int i = 0; i < textsAlpha.Length; i++)
        {
            textsAlpha[i] = textList[i].color.a;
        }
    }

    private void Start()
    {
        GetReferences();
        hiding = false;
        opacity = 1;
    }

    private void ChangeHUDVisibility()
    {
        if (hiding)
        {
            if (opacity > 0)
            {
                opacity -= Time.deltaTime;
                for (int i = 0; i < imageList.Count; i++)
                {
                    color = imageList[i].color;
                    currentOpacity = color.a;
                    // Elements at or above the shared fade are dimmed to it, so elements at a
                    // lower alpha wait until the fade reaches them.
                    if (currentOpacity >= opacity)
                    {
                        imageList[i].color = new Color(color.r, color.g, color.b, opacity);
                    }
                }
                for (int i = 0; i < textList.Count; i++)
                {
                    color = textList[i].color;
                    currentOpacity = color.a;
                    if (currentOpacity >= opacity)
                    {
                        textList[i].color = new Color(color.r, color.g, color.b, opacity);
                    }
                }
            }
        }
        else
        {
            if (opacity < 1)
            {
                opacity += Time.deltaTime;
                for (int i = 0; i < imageList.Count; i++)
                {
                    color = imageList[i].color;
                    currentOpacity = color.a;
                    // Only elements still below their snapshot alpha are raised to the shared
                    // opacity, so each one stops within one frame's step of its snapshot. For
                    // example, a snapshot of 0.6 is last written on the first frame where opacity
                    // reaches 0.6 or more.
                    if (currentOpacity < imagesAlpha[i])
                    {
                        imageList[i].color = new Color(color.r, color.g, color.b, opacity);
                    }
                }
                for (int i = 0; i < textList.Count; i++)
                {
                    color = textList[i].color;
                    currentOpacity = color.a;
                    if (currentOpacity < textsAlpha[i])
                    {
                        textList[i].color = new Color(color.r, color.g, color.b, opacity);
                    }
                }

            }
        }
    }

    private void Update()
    {
        // With autoHide off, nothing fades, and already faded elements keep their current alpha.
        if (autoHide)
        {
            if (Input.touchCount > 0)
            {
                counter = 0;
                if (hiding)
                {
                    hiding = false;
                    // A touch during hiding reverses the direction and restarts the fade-in from
                    // zero, even if the fade-out had not finished.
                    opacity = 0;
                }
            }
            else
            {
                // The idle timer stops once the fade-out has taken opacity to zero or below. A
                // touch resets it.
                if (opacity > 0)
                {
                    counter += Time.deltaTime;
                }
            }

            if (counter >= hideHudTime && !hiding)
            {
                hiding = true;
                // The fade-out restarts from full opacity. The snapshot has to be taken here,
                // before ChangeHUDVisibility dims anything this frame.
                opacity = 1;

                GetCurrentOpacity();
            }

            ChangeHUDVisibility();
        }
    }
}
