/*
 * Shows or hides the pilot through static calls. The calls act on the last instance whose Start
 * ran, scaling it to zero or back to the scale saved in Start.
 */
using UnityEngine;

public class TGHidePilot : MonoBehaviour {

    private static TGHidePilot instance = null;
    public static bool isHidden = false;
    private Vector3 firstScale;

    // Use this for initialization
    void Start () {
        instance = this;
        firstScale = transform.localScale;
	}

    public static void hidePilot(bool hide)
    {
        // The flag is stored before the instance check, so calls made before Start only change
        // isHidden and scale nothing.
        isHidden = hide;

        if (instance == null)
            return;

        if (hide)
        {
            instance.transform.localScale = Vector3.zero;
        }
        else
        {
            instance.transform.localScale = instance.firstScale;
        }
    }

    public static void switchPilotVisualization()
    {
        hidePilot(!isHidden);
    }
}
