/*
 * Component holding a sector's road, building and airport records as public arrays.
 */
using System;
using System.Security.Policy;
using UnityEngine;

[Serializable]
public class SectorInfo : MonoBehaviour
{
    public RoadInfo[] roads;
    public BuildingInfo[] buildings;
    public AirportInfoSerializable[] airports;
}
