using UnityEngine;

// Marks the orbit camera object, the one that carries TGMouseOrbit.
public class CameraOrbit : MonoBehaviour
{
}
