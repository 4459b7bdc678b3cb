using System;

// Entry of the inspector array WorldInfo.terrains.
[Serializable]
public class TerrainInfo
{
}
