using UnityEngine;
using Solleren.TSS.Input;

/// <summary>
/// 入力の仲介: reads the touches (or the mouse where there is no touch) once a frame and turns
/// them into TouchState events, positions and moves, the pinch change and the object under the
/// pointer, for the map camera, the drag views and the mini map.
/// </summary>
public class InputProxy : MonoBehaviour
{
	/// <summary>
	/// Pointers followed: the first one, and the second one for the pinch.
	/// </summary>
	private const int MAX_TOUCH = 2;

	#region SerializeField
	[SerializeField]
	private float tapTime = 0.3f;			// これより短く押して離すとタップ

	[SerializeField]
	private float doubleTapInterval = 0.3f;	// タップの間隔がこれ以内ならダブルタップ

	[SerializeField]
	private float dragDistance = 8f;		// これ以上動くとドラッグ (pixel)
	#endregion

	private static InputProxy instance;

	private readonly TouchState[] states = new TouchState[MAX_TOUCH];
	private readonly bool[] pressed = new bool[MAX_TOUCH];
	private readonly bool[] dragging = new bool[MAX_TOUCH];
	private readonly Vector3[] positions = new Vector3[MAX_TOUCH];
	private readonly Vector3[] startPositions = new Vector3[MAX_TOUCH];
	private readonly Vector3[] posDeltas = new Vector3[MAX_TOUCH];
	private readonly Vector3[] lastUpdatePosDeltas = new Vector3[MAX_TOUCH];
	private readonly float[] lastUpdatePosTimes = new float[MAX_TOUCH];
	private readonly float[] pressStartTimes = new float[MAX_TOUCH];
	private readonly float[] lastTapTimes = { float.MinValue, float.MinValue };
	private readonly GameObject[] hitTargets = new GameObject[MAX_TOUCH];

	private bool isPinching = false;
	private float pinchDistance = 0f;
	private float pinchDelta = 0f;

	public static InputProxy GetInstance()
	{
		if (instance == null)
		{
			instance = Object.FindObjectOfType(typeof(InputProxy)) as InputProxy;
		}
		if (instance == null)
		{
			instance = new GameObject("InputProxy").AddComponent<InputProxy>();
		}
		return instance;
	}

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Update()
	{
		int count = Input.touchCount;
		if (count > 0)
		{
			for (int i = 0; i < MAX_TOUCH; i++)
			{
				bool isDown = i < count && Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled;
				UpdatePointer(i, isDown, i < count ? (Vector3)Input.GetTouch(i).position : positions[i]);
			}
		}
		else
		{
			UpdatePointer(0, Input.GetMouseButton(0), Input.mousePosition);
			UpdatePointer(1, false, positions[1]);
		}
		UpdatePinch();
	}

	private void UpdatePointer(int touch, bool isDown, Vector3 pos)
	{
		float now = Time.time;
		if (isDown)
		{
			if (!pressed[touch])
			{
				// 押した瞬間
				states[touch] = TouchState.Touch;
				pressStartTimes[touch] = now;
				startPositions[touch] = pos;
				posDeltas[touch] = Vector3.zero;
				lastUpdatePosDeltas[touch] = Vector3.zero;
				lastUpdatePosTimes[touch] = now;
				dragging[touch] = false;
			}
			else
			{
				posDeltas[touch] = pos - positions[touch];
				if (posDeltas[touch] != Vector3.zero)
				{
					lastUpdatePosDeltas[touch] = posDeltas[touch];
					lastUpdatePosTimes[touch] = now;
				}
				if (!dragging[touch] && (pos - startPositions[touch]).magnitude >= dragDistance)
				{
					dragging[touch] = true;
				}
				states[touch] = dragging[touch] ? TouchState.Drag : TouchState.Press;
			}
			positions[touch] = pos;
			hitTargets[touch] = FindHitTarget(pos);
		}
		else
		{
			posDeltas[touch] = Vector3.zero;
			if (pressed[touch])
			{
				// 離した瞬間
				if (dragging[touch])
				{
					states[touch] = TouchState.Drop;
				}
				else if (now - pressStartTimes[touch] <= tapTime)
				{
					states[touch] = (now - lastTapTimes[touch] <= doubleTapInterval) ? TouchState.DoubleTap : TouchState.Tap;
					lastTapTimes[touch] = now;
				}
				else
				{
					states[touch] = TouchState.PressOut;
				}
			}
			else
			{
				states[touch] = TouchState.Nil;
			}
			hitTargets[touch] = null;
		}
		pressed[touch] = isDown;
	}

	/// <summary>
	/// With two pointers down the first one reports the pinch: PinchOut while they move apart,
	/// PinchIn while they come together.
	/// </summary>
	private void UpdatePinch()
	{
		if (!pressed[0] || !pressed[1])
		{
			isPinching = false;
			pinchDelta = 0f;
			return;
		}
		float distance = (positions[0] - positions[1]).magnitude;
		pinchDelta = isPinching ? distance - pinchDistance : 0f;
		pinchDistance = distance;
		isPinching = true;
		if (pinchDelta > 0f)
		{
			states[0] = TouchState.PinchOut;
		}
		else if (pinchDelta < 0f)
		{
			states[0] = TouchState.PinchIn;
		}
	}

	/// <summary>
	/// The enabled collider under the screen position, taken from the cameras front to back; for
	/// one camera the collider nearest to it.
	/// </summary>
	private static GameObject FindHitTarget(Vector3 screenPos)
	{
		var cameras = Camera.allCameras;
		System.Array.Sort(cameras, (a, b) => b.depth.CompareTo(a.depth));
		var colliders = Object.FindObjectsOfType(typeof(Collider));
		foreach (var camera in cameras)
		{
			Vector3 world = camera.ScreenToWorldPoint(screenPos);
			Collider nearest = null;
			foreach (Collider collider in colliders)
			{
				if (!collider.enabled || (camera.cullingMask & (1 << collider.gameObject.layer)) == 0)
				{
					continue;
				}
				var bounds = collider.bounds;
				if (world.x < bounds.min.x || world.x > bounds.max.x || world.y < bounds.min.y || world.y > bounds.max.y)
				{
					continue;
				}
				if (nearest == null || bounds.center.z < nearest.bounds.center.z)
				{
					nearest = collider;
				}
			}
			if (nearest != null)
			{
				return nearest.gameObject;
			}
		}
		return null;
	}

	#region Getter
	public TouchState GetState(int touch)
	{
		return states[touch];
	}

	public Vector3 GetPos(int touch)
	{
		return positions[touch];
	}

	/// <summary>
	/// Move of the pointer in this frame.
	/// </summary>
	public Vector3 GetPosDelta(int touch)
	{
		return posDeltas[touch];
	}

	/// <summary>
	/// Change of the distance between the two pointers in this frame (positive when spreading).
	/// </summary>
	public float GetDist(int touch)
	{
		return pinchDelta;
	}

	public GameObject GetHitTarget(int touch)
	{
		return hitTargets[touch];
	}

	/// <summary>
	/// The last move the pointer made, kept after it stops.
	/// </summary>
	public Vector3 GetLastUpdatePosDelta(int touch)
	{
		return lastUpdatePosDeltas[touch];
	}

	/// <summary>
	/// Seconds since the pointer last moved.
	/// </summary>
	public float GetLastUpdatePosInterval(int touch)
	{
		return Time.time - lastUpdatePosTimes[touch];
	}
	#endregion
}
