using UnityEngine;

public static class Vector3Helper
{
	/// <summary>
	/// "(x, y, z)" with three decimals, for the logs.
	/// </summary>
	public static string ToStringVector3(Vector3 v)
	{
		return string.Format("({0:F3}, {1:F3}, {2:F3})", v.x, v.y, v.z);
	}
}
