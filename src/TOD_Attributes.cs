/*
 * PropertyAttribute subclasses that each store one float bound, min or max, passed to their
 * constructor.
 */
using UnityEngine;

public class TOD_MinAttribute : PropertyAttribute
{
	public float min;

	public TOD_MinAttribute(float min)
	{
		this.min = min;
	}
}

public class TOD_MaxAttribute : PropertyAttribute
{
	public float max;

	public TOD_MaxAttribute(float max)
	{
		this.max = max;
	}
}
