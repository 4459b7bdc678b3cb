/*
 * Serializable holder for a single airport name string.
 */
using System;

[Serializable]
public class AirportInfoSerializable
{
	public string airportName;
}
