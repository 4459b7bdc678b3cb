/*
 * Applies the first airline livery in the aircraft info one second after start; liveryAirlines
 * needs at least one entry.
 */
using UnityEngine;

public class TGSetTextureOnPlay : MonoBehaviour//调整飞机初始化贴图
{
    // Use this for initialization
    void Start()
    {
        Invoke("updateTexture", 1);
    }

    void updateTexture()
    {
        //读取配置中设置的贴图
        TGAircraft.aircraft.aircraftCreator.SetLivery(TGAircraft.aircraft.aircraftInfo.liveryAirlines[0], true, true);
    }
}
