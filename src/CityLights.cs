/*
 * Holds inspector settings for city lights (a material, two HDR colours and a spacing), and runs
 * in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CityLights : MonoBehaviour {
    public Material omnidirectionalCityLightsMat;

    [ColorUsageAttribute(true, true, 0f, 8f, 0.125f, 3f)]
    public Color amberColor;

    [ColorUsageAttribute(true, true, 0f, 8f, 0.125f, 3f)]
    public Color whiteColor;

    public float spacing = 30.0f;
}
