using UnityEngine;

/// <summary>
/// A vector with one coordinate replaced. Also extension methods: v.SetX(1) is VecUtility.SetX(v, 1).
/// </summary>
public static class VecUtility
{
	public static Vector3 SetX(this Vector3 v, float x)
	{
		return new Vector3(x, v.y, v.z);
	}

	public static Vector3 SetY(this Vector3 v, float y)
	{
		return new Vector3(v.x, y, v.z);
	}

	public static Vector3 SetZ(this Vector3 v, float z)
	{
		return new Vector3(v.x, v.y, z);
	}
}
