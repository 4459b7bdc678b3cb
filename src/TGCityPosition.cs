/*
 * Reads a city's bounding box in degrees (top, bottom, left and right) from that city's position
 * file in the world folder and returns it as a new TGCityPosition on each call.
 */
using System.IO;
using UnityEngine;

public class TGCityPosition
{
	public float topDegrees;
	public float bottomDegrees;
	public float leftDegrees;
	public float rightDegrees;

	// Same format TGUtils.LoadCityPositions reads; only the values given in degrees are kept.
	public static TGCityPosition Load(string city)
	{
		TGCityPosition position = new TGCityPosition();
		// A line containing "meters" stops values from being kept, and a line containing "degrees"
		// resumes it. Values before either header count as degrees.
		bool isDegrees = true;

		// File.ReadAllLines throws if the file is missing; the TGGameManager caller checks that it
		// exists first.
		foreach (string fileLine in File.ReadAllLines(Application.dataPath + "/world/" + city + "/rawassets/" + city + "_position.bytes"))
		{
			string currentLine = fileLine.Trim().ToLower();

			if (currentLine.Contains("degrees"))
				isDegrees = true;
			else if (currentLine.Contains("meters"))
				isDegrees = false;

			if (!isDegrees)
				continue;

			// A number that float.Parse can't read throws and ends the whole load.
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
