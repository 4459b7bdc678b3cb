/*
 * Serializable record pairing a mesh name with an integer road type.
 */
using System;
using UnityEngine;

[Serializable]
public class RoadInfo
{
    public string meshname;
    public int roadType;
}
