/*
 * Each frame restores the local position saved in Start. While the static forceWindowNow is set,
 * every instance is shifted 10 units along its right axis, or left if goLeft. Clearing the flag
 * snaps all instances back.
 */
using UnityEngine;

public class TGWindowFlick : MonoBehaviour {

    private Vector3 firstPos = Vector3.zero;

    public static bool forceWindowNow = false;

    public bool goLeft = false;
    // Use this for initialization
    void Start () {
        firstPos = this.transform.localPosition;
    }

    // Update is called once per frame
    void Update () {

        this.transform.localPosition = firstPos;

        if (forceWindowNow)
            this.transform.localPosition = this.transform.localPosition + (this.transform.right * (goLeft ? -10 : 10));
    }
}
