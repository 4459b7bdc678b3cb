/*
 * Holds a wheel's settings, such as grip and traction curves, suspension, brake, mass and inertia,
 * and its running state, such as ground hit, slip, rpm and compression, as public fields with no
 * logic of its own.
 */
using UnityEngine;

public class TGWheel : MonoBehaviour
{//插件自定义轮子物理性质
    public AnimationCurve frictionCurve;
    public AnimationCurve tractionCurve;
    public float tireGrip;
    public Transform suspensionAnchor;
    public Transform suspensionArm;
    public float radius;
    public float suspensionRun;
    public float damp;
    public float suspensionForce;
    public float brakeForce;
    public float wheelMass;
    public float deltaRpm;
    public float wheelInertia;
    public RaycastHit hit;
    public Vector3 pointVelocity;
    public float pvX;
    public float pvZ;
    public float sideSlip;
    public bool onGround;
    public float rpm;
    public float trpm;
    public float rpmDiff;
    public float compression;
    public AudioSource audioSource;
    public bool playAudio;
}
