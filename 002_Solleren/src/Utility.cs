using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers for game objects, server dates and small sums. The game-object helpers are also
/// extension methods, so go.SetActiveSelf(true) and Utility.SetActiveSelf(go, true) are the same.
/// </summary>
public static class Utility
{
	#region GameObject

	/// <summary>
	/// Sets the object and all its children active or inactive.
	/// </summary>
	public static void SetActiveRecursively(GameObject go, bool active)
	{
		go.SetActiveRecursively(active);
	}

	public static void SetActive(GameObject go, bool active)
	{
		go.SetActive(active);
	}

	/// <summary>
	/// Sets the object itself active or inactive; its children keep their own state.
	/// </summary>
	public static void SetActiveSelf(this GameObject go, bool active)
	{
		go.SetActive(active);
	}

	/// <summary>
	/// Whether the object itself is active, whatever its parents are.
	/// </summary>
	public static bool IsActive(this GameObject go)
	{
		return go.activeSelf;
	}

	/// <summary>
	/// Whether the object and all its parents are active.
	/// </summary>
	public static bool IsActiveInHierarchy(this GameObject go)
	{
		return go.activeInHierarchy;
	}

	/// <summary>
	/// Instantiates prefab under parent (null: at the root) and returns the component T of the copy.
	/// </summary>
	public static T InstantiateGetComponent<T>(this GameObject parent, UnityEngine.Object prefab) where T : Component
	{
		return Instantiate(parent, prefab).GetComponent<T>();
	}

	/// <summary>
	/// Same, with the prefab loaded from Resources at resourcePath.
	/// </summary>
	public static T InstantiateGetComponent<T>(this GameObject parent, string resourcePath) where T : Component
	{
		return InstantiateGetComponent<T>(parent, Resources.Load(resourcePath));
	}

	/// <summary>
	/// Instantiates prefab (a game object, or the object of a component) under parent, keeping
	/// the prefab's local position, rotation and scale; null parent leaves the copy at the root.
	/// </summary>
	public static GameObject Instantiate(GameObject parent, UnityEngine.Object prefab)
	{
		var copy = UnityEngine.Object.Instantiate(prefab);
		var go = copy as GameObject;
		if (go == null)
		{
			go = ((Component)copy).gameObject;
		}
		if (parent != null)
		{
			SetParent(go, parent, true);
		}
		return go;
	}

	/// <summary>
	/// GetComponent that answers null for a null object.
	/// </summary>
	public static T GetComponent<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		return go.GetComponent<T>();
	}

	/// <summary>
	/// Destroys the object if there is one.
	/// </summary>
	public static void SafeDelete(GameObject go)
	{
		if (go != null)
		{
			UnityEngine.Object.Destroy(go);
		}
	}

	/// <summary>
	/// Puts child under parent. With keepLocal the child keeps its local position, rotation and
	/// scale (its place relative to the new parent); otherwise it keeps its place in the world.
	/// </summary>
	public static void SetParent(this GameObject child, GameObject parent, bool keepLocal)
	{
		child.transform.SetParent(parent != null ? parent.transform : null, !keepLocal);
	}

	#endregion

	#region Date and time

	/// <summary>
	/// The server date text shown as "MM/dd HH:mm:ss".
	/// </summary>
	public static string DateTimeParse(string dateText)
	{
		return DateTimeParse(dateText, "MM/dd HH:mm:ss");
	}

	/// <summary>
	/// The server date text shown in the given format.
	/// </summary>
	public static string DateTimeParse(string dateText, string format)
	{
		return DateTime.Parse(dateText).ToString(format);
	}

	/// <summary>
	/// Time left until targetDate; negative once it has passed (the queues finish such items).
	/// </summary>
	public static TimeSpan GetRemainingTime(string targetDate, DateTime now)
	{
		return DateTime.Parse(targetDate) - now;
	}

	/// <summary>
	/// Time left until targetDate as "hh:mm:ss" (hours may pass 99), "00:00:00" once it has passed.
	/// </summary>
	public static string GetRemainingTimeString(string targetDate, DateTime now)
	{
		var remaining = GetRemainingTime(targetDate, now);
		if (remaining < TimeSpan.Zero) remaining = TimeSpan.Zero;
		return string.Format("{0:00}:{1:00}:{2:00}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
	}

	/// <summary>
	/// Whether targetDate has been reached.
	/// </summary>
	public static bool RemainingTimeIsZero(string targetDate, DateTime now)
	{
		return GetRemainingTime(targetDate, now) <= TimeSpan.Zero;
	}

	/// <summary>
	/// A span as "h:mm", e.g. 30 minutes as "0:30".
	/// </summary>
	public static string GetHourMinutesText(TimeSpan span)
	{
		return string.Format("{0}:{1:00}", (int)span.TotalHours, span.Minutes);
	}

	#endregion

	#region Others

	/// <summary>
	/// The first non-zero comparison of the list, or 0: a comparison over several keys in order.
	/// </summary>
	public static int MultiKeyCompareTo(List<int> keyDiffs)
	{
		foreach (var diff in keyDiffs)
		{
			if (diff != 0)
			{
				return diff;
			}
		}
		return 0;
	}

	public static int Sum<T>(IEnumerable<T> items, Func<T, int> selector)
	{
		var sum = 0;
		foreach (var item in items)
		{
			sum += selector(item);
		}
		return sum;
	}

	/// <summary>
	/// A rectangle in pixels of the texture as UV coordinates (0 to 1).
	/// </summary>
	public static Rect ToImageUVs(Rect pixelRect, Texture texture)
	{
		float width = texture.width;
		float height = texture.height;
		return new Rect(pixelRect.x / width, pixelRect.y / height, pixelRect.width / width, pixelRect.height / height);
	}

	/// <summary>
	/// "#RRGGBB" or "#RRGGBBAA" (the # may be left out) as a colour.
	/// </summary>
	public static Color ColorCodeToColor(string code)
	{
		var hex = code.TrimStart('#');
		var r = Convert.ToInt32(hex.Substring(0, 2), 16);
		var g = Convert.ToInt32(hex.Substring(2, 2), 16);
		var b = Convert.ToInt32(hex.Substring(4, 2), 16);
		var a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) : 255;
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	/// <summary>
	/// Whether the request ended without an error.
	/// </summary>
	public static bool IsEmptyErrorCode(this WWW www)
	{
		return string.IsNullOrEmpty(www.error);
	}

	#endregion
}
