/*
 * Scene component holding terrain and airport threshold data plus the world's corner reference
 * positions.
 */
using UnityEngine;
using System;

[Serializable]
public class WorldInfo : MonoBehaviour
{
	public TerrainInfo[] terrains;
	public ThresholdInfos[] airports;

	public Vector3 TopRightPosition;
	public Vector3 BottomLeftPosition;
	public Vector3 BottomLeftReferencePosition;
}
