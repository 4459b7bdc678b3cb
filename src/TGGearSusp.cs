/*
 * Initialize copies this suspension's transform, movement dummy and front-wheel flag into each
 * wheel, then initializes the wheel's child TGSuspensionManager after those fields are set.
 */
using UnityEngine;

public class TGGearSusp : MonoBehaviour {

    public TGNovaWheel[] wheels;
    public TGAircraft aircraft;
    public bool isFrontWheel;


    public Transform dummieMovement;

    private Transform firstPivot;

    public void Initialize()
    {
        for (int i = 0; i < wheels.Length; i++)
        {
             wheels[i].suspensao = transform;
              wheels[i].dummie = dummieMovement;
            wheels[i].isFrontWheel = isFrontWheel;
            wheels[i].GetComponentInChildren<TGSuspensionManager>().Initialize();
        }
    }
}
