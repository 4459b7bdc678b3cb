/*
 * A serializable record of a named map segment, with two distances and start and end positions
 * held as float arrays.
 */
using System;

[Serializable]
public class MapInfo
{
	public string name;

	public float distance;

	public float internalDistance;

	public float[] initialPosition;

	public float[] finalPosition;

	/// <summary>
	/// The arrays are stored by reference, so later changes by the caller show through.
	/// </summary>
	public MapInfo(string name, float distance, float internalDistance, float[] initialPosition, float[] finalPosition)
	{
		this.name = name;
		this.distance = distance;
		this.internalDistance = internalDistance;
		this.initialPosition = initialPosition;
		this.finalPosition = finalPosition;
	}
}
