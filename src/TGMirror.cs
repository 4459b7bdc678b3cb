/*
 * Turns this object into a mirror image for reflections. Listed transforms are detached, the
 * children left behind are deactivated, and the listed ones are reattached, activated and moved to
 * the MenuReflection layer. Any turbine axis among them is negated. Finally the object's Y scale
 * is negated, so each call flips the image again.
 */
using UnityEngine;

public class TGMirror : MonoBehaviour {

    public Transform[] lstMirrors;


    public void activateMirrors()
    {
        //Retirar do pai e Set Active false
        for (int i = 0; i < lstMirrors.Length; i++)
        {
            lstMirrors[i].transform.SetParent(null, true);
        }

        // Runs after the detach, so it deactivates only children not in lstMirrors.
        foreach (Transform child in this.transform)
        {
            child.gameObject.SetActive(false);
        }


        //Recolocar em pai e Set Active true
        for (int i = 0; i < lstMirrors.Length; i++)
        {
            lstMirrors[i].transform.SetParent(this.transform, true);
            lstMirrors[i].gameObject.SetActive(true);

            TGTurbineManager turbine = lstMirrors[i].GetComponent<TGTurbineManager>();

            //Reverter turbina
            if (turbine != null)
                turbine.axis = -lstMirrors[i].GetComponent<TGTurbineManager>().axis;

            lstMirrors[i].gameObject.layer = LayerMask.NameToLayer("MenuReflection");
        }

        this.transform.localScale = new Vector3(this.transform.localScale.x, -this.transform.localScale.y, this.transform.localScale.z);
    }
}
