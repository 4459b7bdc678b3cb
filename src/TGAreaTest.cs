/*
 * Logs once at start the area and volume that TGStaticsAndTools computes from this object's mesh
 * and transform; it needs a MeshFilter on the same object.
 */
using UnityEngine;

public class TGAreaTest : MonoBehaviour//对单个模型的面积计算
{
    void Start()
    {
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        float area = TGStaticsAndTools.AreaOfAMesh(meshFilter.mesh, meshFilter.transform);
        float volume = TGStaticsAndTools.VolumeOfMesh(meshFilter.mesh, meshFilter.transform);
        Debug.Log("Area: " + area);
        Debug.Log("Volume: " + volume);
    }
}
