/*
 * Holds one inspector flag, isOpacityCargoMesh, and no behaviour.
 */
using UnityEngine;

public class TGOpacityMesh : MonoBehaviour {

    public bool isOpacityCargoMesh = false;
}
