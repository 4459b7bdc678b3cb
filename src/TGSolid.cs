using UnityEngine;

public class TGSolid : MonoBehaviour {


    /// <summary>
    /// 0: Não halo sustentação
    /// 1: HaloSustentação
    /// 2: DirecionamentoVertical
    /// 3: DirecionmentoHorizontal
    /// </summary>
    public enum Surface { NonLift, Wing, Elevator, Rudder };
    /// <summary>
    /// Values are set in the inspector; this class holds data only.
    /// </summary>
    public float mass;
    public float area;
    public Surface surface;
    public float density = 1f; // kg/m^3
}
