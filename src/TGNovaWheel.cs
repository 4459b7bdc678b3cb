/*
 * Unity component that stores one wheel's settings and object references, with no logic of its
 * own.
 */
using UnityEngine;



public class TGNovaWheel : MonoBehaviour
{
    public float radius;
    public bool isFrontWheel, isBackWheel;
    public Transform suspensao, dummie;
    public WheelCollider TrueWheelCollider;
    public bool Initied = false;

}
