// Stand-in for the EZ GUI kit: the pointer record handed to input delegates, the control
// interfaces, the delegate types and Rect3D (global namespace, as the game uses them).
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public enum INPUT_STATE
	{
		UP,
		DOWN
	}

	public INPUT_EVENT evt;
	public IUIObject targetObj;
	public Vector3 devicePos;
	public Vector3 origPos;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IEZDragDrop
{
	object Data { get; set; }
}

public interface IUIObject : IEZDragDrop
{
	GameObject gameObject { get; }
	Transform transform { get; }
}

public interface IUIListObject : IUIObject
{
	int Index { get; set; }
	Vector2 TopLeftEdge { get; }
	Vector2 BottomRightEdge { get; }
}

public interface IKeyFocusable
{
}

// Three corners of a clipping rectangle (top left, top right, bottom left).
public struct Rect3D
{
	public Vector3 topLeft;
	public Vector3 topRight;
	public Vector3 bottomLeft;

	public Rect3D(Vector3 tl, Vector3 tr, Vector3 bl)
	{
		topLeft = tl;
		topRight = tr;
		bottomLeft = bl;
	}
}
