/*
 * Holds a transform and two integer indices that start at -1.
 */
using UnityEngine;

public class PoolObject : MonoBehaviour
{
    public Transform myTransform;
    public int i = -1;
    public int j = -1;
}
