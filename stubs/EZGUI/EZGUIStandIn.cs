// Stand-in for the EZ GUI kit: the stand-in-only input entry for the start program (the kit has
// no such class; its input manager turns touches into these calls).
using UnityEngine;

public static class EZGUIStandIn
{
	// Taps the control (or the scroll list) on this object. Returns false when there is none or
	// it takes no input.
	public static bool Tap(GameObject go)
	{
		if (go == null)
		{
			return false;
		}
		AutoSpriteControlBase control = go.GetComponent<AutoSpriteControlBase>();
		if (control != null)
		{
			return control.StandInTap();
		}
		UIScrollList list = go.GetComponent<UIScrollList>();
		if (list != null)
		{
			return list.StandInTap();
		}
		return false;
	}

	// A touch lifted over the control on this object after it moved. Returns false when there is
	// none or it takes no input.
	public static bool Release(GameObject go)
	{
		AutoSpriteControlBase control = go == null ? null : go.GetComponent<AutoSpriteControlBase>();
		return control != null && control.StandInRelease();
	}

	// Taps the control on the active object of that name (GameObject.Find).
	public static bool Tap(string objectName)
	{
		return Tap(GameObject.Find(objectName));
	}
}
