using UnityEngine;

/// <summary>
/// Marks the orbit camera object, the one that carries TGMouseOrbit.
/// </summary>
public class CameraOrbit : MonoBehaviour
{
}
