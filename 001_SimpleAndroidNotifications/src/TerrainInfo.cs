using System;

/// <summary>
/// One terrain entry of a city's WorldInfo; kept in the inspector array WorldInfo.terrains.
/// </summary>
[Serializable]
public class TerrainInfo
{
}
