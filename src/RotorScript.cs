/*
 * Holds the slow and fast rotor renderers, each with a main material at index 0 and a stripe at
 * index 1, and sets their starting colours; RotorManager then fades these materials.
 * canPiscar(true) starts a loop: piscar hides the renderers for 0.05 s, and volta shows them and
 * schedules the next hide 0.5 to 3 s later while can stays true. RotorScript2 runs the same loop
 * on one renderer.
 */
using UnityEngine;

public class RotorScript : MonoBehaviour
{
    public MeshRenderer slow;
    public MeshRenderer fast;
    public Color mainColor;
    public Color stripeColor;
    public float factor = 1;
    /// <summary>
    /// This static property name is also read by RotorManager, so both address the same shader
    /// colour.
    /// </summary>
    public static string propertyName = "_Color";

    bool can;

    void Start()
    {
        ChangeColor();
    }

    public void ChangeColor()
    {
        // The alpha set in the inspector is overwritten here, and RotorManager overwrites alpha
        // again every 0.1 s.
        mainColor.a = 0.65f;
        stripeColor.a = 0.55f;

        slow.materials[0].SetColor(propertyName, mainColor);
        slow.materials[1].SetColor(propertyName, stripeColor);

        fast.materials[0].SetColor(propertyName, mainColor);
        fast.materials[1].SetColor(propertyName, stripeColor);
    }

    void piscar()
    {
        slow.enabled = false;
        fast.enabled = false;
        Invoke("volta", 0.05f);
    }

    void volta()
    {
        slow.enabled = true;
        fast.enabled = true;

        if (can)
        {
            Invoke("piscar", Random.Range(0.5f, 3));
        }
    }

    public void canPiscar(bool status)
    {
        if (status)
        {
            can = true;
            Invoke("piscar", Random.Range(0.5f, 3));
        }
        else
        {
            slow.enabled = true;
            fast.enabled = true;

            // A piscar that is already pending still runs one more hide; volta then ends the loop
            // because can is false.
            can = false;
        }
    }
}

public class RotorScript2 : MonoBehaviour
{
    public MeshRenderer fast;
    public Color mainColor;
    public Color stripeColor;
    public float factor = 1;

    bool can;

    void Start()
    {
        // Multiplying a Color by 0.4 also scales its alpha.
        fast.materials[0].SetColor("_TintColor", mainColor * 0.4f);
        fast.materials[1].SetColor("_TintColor", stripeColor * 0.4f);
    }

    void piscar()
    {
        fast.enabled = false;
        Invoke("volta", 0.05f);
    }

    void volta()
    {
        fast.enabled = true;

        if (can)
        {
            Invoke("piscar", Random.Range(0.5f, 3));
        }
    }

    public void canPiscar(bool status)
    {
        if (status)
        {
            can = true;
            Invoke("piscar", Random.Range(0.5f, 3));
        }
        else
        {
            fast.enabled = true;

            can = false;
        }
    }
}
