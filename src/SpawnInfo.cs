/*
 * Rebuilds a lookup from two parallel serialized lists in Awake and then empties those lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnInfo : MonoBehaviour 
{
    public Dictionary<string, List<WayInfo>> dicMap = new Dictionary<string, List<WayInfo>>();

    public List<string> keys;
    public List<ListWrapper> values;

    public MapInfo mapInfo;

    private void Awake()
    {
        // keys[i] pairs with values[i]. A duplicate key makes Add throw, and values must be at
        // least as long as keys.
        for(int i = 0; i < keys.Count; i++)
        {
            dicMap.Add(keys[i], values[i].myList);
        }

        keys.Clear();
        values.Clear();
    }
}
