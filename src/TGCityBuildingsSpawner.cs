using System.Collections.Generic;
using UnityEngine;

public class TGCityBuildingsSpawner
{
    int toSpawnIndex;

    List<BuildingInfo> buildingsToSpawn;
    Dictionary<int, int> spawnedBuildingCount;
    Dictionary<int, List<GameObject>> buildingpools;
    GameObject[] prefabs;

    Transform buildingTransform, parentTransform, childTransform;
    /// <summary>
    /// Every name index gets a zero count, an empty pool and a prefab slot, so lookups by index
    /// never miss.
    /// </summary>
    public TGCityBuildingsSpawner()
    {
        // All the map's buildings are created based on a dictionary containing each building in the resource folder
        buildingsToSpawn = new List<BuildingInfo>();
        spawnedBuildingCount = new Dictionary<int, int>();
        buildingpools = new Dictionary<int, List<GameObject>>();
        for (int i = 0; i < BuildingInfo.BuildingNameByIndex.Count; i++)
        {
            spawnedBuildingCount.Add(i, 0);
            buildingpools.Add(i, new List<GameObject>());
        }

        prefabs = new GameObject[BuildingInfo.BuildingNameByIndex.Count];
        for (int i = 0; i < prefabs.Length; i++)
        {
            // A name with no prefab under Terrain/IndividualPrefabs leaves a null slot.
            prefabs[i] = Resources.Load<GameObject>("Terrain/IndividualPrefabs/" + BuildingInfo.BuildingNameByIndex[i]);
        }
    }

    /// <summary>
    /// Method used to pick a random pending building and remove it from the list of buildings to spawn
    /// </summary>
    public void SpawnBuilding()
    {
        // An empty list makes this call do nothing.
        if (buildingsToSpawn.Count > 0)
        {
            // The int Range overload excludes the maximum, so the index always fits the list.
            toSpawnIndex = UnityEngine.Random.Range(0, buildingsToSpawn.Count);
            buildingsToSpawn.RemoveAt(toSpawnIndex);
        }
    }

    public void DespawnBuildings(GameObject parent)
    {
    }

    public void AddBuildingToSpawn(TGCityBuildingsData buildingsData, Transform parent)
    {
    }
}
