// Stand-in for DisplayMetricsAndroid, the helper that reads the Android display metrics: the
// stand-in device's screen size and density, taken from the engine stand-in's Screen.
using UnityEngine;

public static class DisplayMetricsAndroid
{
	/// <summary>The logical density: dots per inch over Android's base of 160.</summary>
	public static float Density { get { return Screen.dpi > 0f ? Screen.dpi / 160f : 1f; } }

	public static int WidthPixels { get { return Screen.width; } }

	public static int HeightPixels { get { return Screen.height; } }
}
