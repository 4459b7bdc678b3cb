/*
 * Toggles the _aerodynamics child: it is hidden while the extra is On and shown again when Off.
 */
using UnityEngine;

public class TGCorsairWing : TGExtra {

    Transform centerOfGravity;
    public override void initExtra()
    {
        // Looked up once in initExtra, and On and Off reuse it.
        centerOfGravity = this.gameObject.transform.Find("_aerodynamics");
    }

    public override void Off()
    {
        centerOfGravity.gameObject.SetActive(true);
    }

    public override void On()
    {
        centerOfGravity.gameObject.SetActive(false);
    }
}
