/*
 * Serializable record of a named threshold's position and rotation angle.
 */
using UnityEngine;
using System;

[Serializable]
public class ThresholdInfos
{
	public string thresholdName;
	public Vector3 Position;
	public float rotation;



}
