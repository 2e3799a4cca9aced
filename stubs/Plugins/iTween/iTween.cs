// Stand-in for iTween, the tweening plug-in: a small working replacement with the calls the game
// makes. Each tween is an iTween component added to the target; its Update, run on the engine
// stand-in's frames, moves, scales, rotates or counts a value from the start to the end over
// "time" seconds after "delay", eased by "easetype", sends "onupdate" with the value (ValueTo) and
// sends "oncomplete" (with "oncompleteparams") to "oncompletetarget" or the target when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		easeOutBounce,
	}

	enum Kind { Move, Scale, RotateAdd, Value }

	Kind kind;
	Hashtable args;
	EaseType easeType;
	float time;
	float delayLeft;
	float elapsed;
	bool isLocal;
	bool started;
	bool finished;
	Vector3 startVector;
	Vector3 endVector;
	Vector3[] path;
	float[] pathLengths;
	float fromValue;
	float toValue;

	/// <summary>Warms a target up for later tweens; the stand-in has nothing to prepare.</summary>
	public static void Init(GameObject target)
	{
	}

	/// <summary>Moves to "position" (or along "path"), locally when "islocal" is true.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args);
	}

	/// <summary>Scales the local scale to "scale", or to the given "x", "y" and "z".</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args);
	}

	/// <summary>Adds "x", "y" and "z" degrees to the rotation, locally when "islocal" is true.</summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, Kind.RotateAdd, args);
	}

	/// <summary>Counts a float from "from" to "to", sending each value to "onupdate".</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Value, args);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delayLeft = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
	}

	void Update()
	{
		if (finished) return;
		if (!started)
		{
			delayLeft -= Time.deltaTime;
			if (delayLeft > 0f) return;
			started = true;
			Begin();
		}
		else
		{
			elapsed += Time.deltaTime;
		}

		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Ease(easeType, t));
		if (t >= 1f) Complete();
	}

	/// <summary>Takes the start values when the delay has run out.</summary>
	void Begin()
	{
		switch (kind)
		{
		case Kind.Move:
			startVector = isLocal ? transform.localPosition : transform.position;
			if (args.Contains("path"))
			{
				// The callers pass "movetopath" false: the move starts at the path's first point.
				path = (Vector3[])args["path"];
				pathLengths = new float[path.Length];
				for (int i = 1; i < path.Length; i++)
					pathLengths[i] = pathLengths[i - 1] + Vector3.Distance(path[i - 1], path[i]);
			}
			else
			{
				endVector = (Vector3)args["position"];
			}
			break;
		case Kind.Scale:
			startVector = transform.localScale;
			endVector = args.Contains("scale") ? (Vector3)args["scale"] : Axes(startVector);
			break;
		case Kind.RotateAdd:
			startVector = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			endVector = startVector + Axes(Vector3.zero);
			break;
		case Kind.Value:
			fromValue = Convert.ToSingle(args["from"]);
			toValue = Convert.ToSingle(args["to"]);
			break;
		}
	}

	/// <summary>The given "x", "y" and "z" values over the axes of the base vector.</summary>
	Vector3 Axes(Vector3 baseVector)
	{
		if (args.Contains("x")) baseVector.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) baseVector.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) baseVector.z = Convert.ToSingle(args["z"]);
		return baseVector;
	}

	void Apply(float e)
	{
		switch (kind)
		{
		case Kind.Move:
			Vector3 position = path != null ? PathPoint(e) : startVector + (endVector - startVector) * e;
			if (isLocal) transform.localPosition = position;
			else transform.position = position;
			break;
		case Kind.Scale:
			transform.localScale = startVector + (endVector - startVector) * e;
			break;
		case Kind.RotateAdd:
			Vector3 angles = startVector + (endVector - startVector) * e;
			if (isLocal) transform.localEulerAngles = angles;
			else transform.eulerAngles = angles;
			break;
		case Kind.Value:
			float value = fromValue + (toValue - fromValue) * e;
			if (args.Contains("onupdate"))
			{
				GameObject updateTarget = args.Contains("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
				updateTarget.SendMessage((string)args["onupdate"], value, SendMessageOptions.DontRequireReceiver);
			}
			break;
		}
	}

	/// <summary>The point at the eased share of the path's length, along its straight pieces.</summary>
	Vector3 PathPoint(float e)
	{
		float total = pathLengths[path.Length - 1];
		if (path.Length == 1 || total <= 0f) return path[path.Length - 1];
		float distance = Mathf.Clamp(e, 0f, 1f) * total;
		int i = 1;
		while (i < path.Length - 1 && pathLengths[i] < distance) i++;
		float piece = pathLengths[i] - pathLengths[i - 1];
		float share = piece > 0f ? (distance - pathLengths[i - 1]) / piece : 1f;
		return path[i - 1] + (path[i] - path[i - 1]) * share;
	}

	void Complete()
	{
		finished = true;
		GameObject completeTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		Destroy(this);
		if (args.Contains("oncomplete"))
		{
			if (args.Contains("oncompleteparams"))
				completeTarget.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else
				completeTarget.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
		case EaseType.easeInExpo:
			return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeInOutExpo:
			if (t <= 0f || t >= 1f) return t;
			return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
		case EaseType.easeOutBounce:
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		default:
			return t;
		}
	}
}
