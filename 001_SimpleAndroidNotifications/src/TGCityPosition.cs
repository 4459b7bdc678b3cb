using System.IO;
using UnityEngine;

/// <summary>
/// Bounds of one city in degrees, read from the city's "_position.bytes" file in the format that
/// TGUtils.LoadCityPositions reads.
/// </summary>
public class TGCityPosition
{
	public float topDegrees;
	public float bottomDegrees;
	public float leftDegrees;
	public float rightDegrees;

	/// <summary>
	/// Lines are lowercased; "degrees" and "meters" lines switch the unit of the top/left/bottom/right
	/// lines after them, starting in degrees. Only the degree values are kept.
	/// </summary>
	public static TGCityPosition Load(string city)
	{
		TGCityPosition position = new TGCityPosition();
		bool isDegrees = true;

		foreach (string fileLine in File.ReadAllLines(Application.dataPath + "/world/" + city + "/rawassets/" + city + "_position.bytes"))
		{
			string currentLine = fileLine.Trim().ToLower();

			if (currentLine.Contains("degrees"))
				isDegrees = true;
			else if (currentLine.Contains("meters"))
				isDegrees = false;

			if (!isDegrees)
				continue;

			if (currentLine.StartsWith("top"))
				position.topDegrees = float.Parse(currentLine.Replace("top", string.Empty).Trim());
			else if (currentLine.StartsWith("left"))
				position.leftDegrees = float.Parse(currentLine.Replace("left", string.Empty).Trim());
			else if (currentLine.StartsWith("bottom"))
				position.bottomDegrees = float.Parse(currentLine.Replace("bottom", string.Empty).Trim());
			else if (currentLine.StartsWith("right"))
				position.rightDegrees = float.Parse(currentLine.Replace("right", string.Empty).Trim());
		}

		return position;
	}
}
