using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script contains info about all the buildings in each of a city's floors
/// </summary>
public class TGCityBuildingsData : MonoBehaviour
{
    /// <summary>
    /// Float infos of each floor's large buildings, kept apart from the small ones.
    /// </summary>
    public List<float> largeBuildingsInfos;
    public List<float> smallBuildingsInfos;
    /// <summary>
    /// Each int is an index into BuildingInfo.BuildingNameByIndex, not a name string.
    /// </summary>
    public List<int> largeMeshNames; // Buildings names are converted to int so we use less memory
    public List<int> smallMeshNames;
}
