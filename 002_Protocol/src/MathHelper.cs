using UnityEngine;

/// <summary>
/// Range tests, the cubic Bezier curve the thrown items fly along, and the quaternion steps the
/// kart uses to turn by an angular velocity.
/// </summary>
public static class MathHelper
{
	/// <summary>
	/// min &lt;= value &lt; max.
	/// </summary>
	public static bool IsBetweenIE(float value, float min, float max)
	{
		return value >= min && value < max;
	}

	/// <summary>
	/// min &lt;= value &lt;= max.
	/// </summary>
	public static bool IsBetweenII(float value, float min, float max)
	{
		return value >= min && value <= max;
	}

	/// <summary>
	/// The point at t (0..1) on the cubic Bezier curve through p0..p3.
	/// </summary>
	public static Vector3 BEZ3(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{
		float u = 1f - t;
		return p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t);
	}

	/// <summary>
	/// The pure quaternion (w, v) of an angular velocity v, used to integrate rotation:
	/// q' = q + q * (0, w) * dt / 2 (the half is in the caller's scale).
	/// </summary>
	public static Quaternion CreateQuaternion(float w, Vector3 v)
	{
		return new Quaternion(v.x, v.y, v.z, w);
	}

	public static void QuaMulScala(ref Quaternion q, float s)
	{
		q.x *= s;
		q.y *= s;
		q.z *= s;
		q.w *= s;
	}

	public static void QuaAdd(ref Quaternion q, Quaternion add)
	{
		q.x += add.x;
		q.y += add.y;
		q.z += add.z;
		q.w += add.w;
	}

	public static void QuaNormalize(ref Quaternion q)
	{
		float len = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		if (len > 0f)
		{
			QuaMulScala(ref q, 1f / len);
		}
	}
}
