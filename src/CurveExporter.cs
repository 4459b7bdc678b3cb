/*
 * Exposes an inspector-editable array of animation curves and runs no code.
 */
using UnityEngine;

public class CurveExporter : MonoBehaviour {
    public AnimationCurve[] curves;
}
