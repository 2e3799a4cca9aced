// Stand-in for the Unity engine: legacy animation, and placeholders for sound, particles, colliders
// (their boxes, whose overlaps Engine.cs raises as trigger contacts), input (the host's touch, no
// keys) and the Android bridge (AndroidJavaObject/AndroidJavaClass calls answer the default value of
// the requested type, or a blank Java object where one is asked for). The
// placeholders keep what is set on them and answer defaults; no sound clip has frames, so a sound that
// does not loop has ended as soon as it is played.
// Animation: a played clip runs, frame by frame, for its length (its keys are not drawn) and raises
// its events by name on its object, as Unity's animation events do; one that does not loop then stops.
// A clip's length is a placeholder: one second, or up to its last event. A blank object's Animation has
// a blank default clip, and a name it has no clip of gets a blank clip (prefab content not written).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public class AnimationClip : Object
	{
		const float BlankLength = 1f;

		internal readonly List<AnimationEvent> m_events = new List<AnimationEvent>();

		public float length
		{
			get
			{
				float length = BlankLength;
				foreach (AnimationEvent e in m_events) length = Math.Max(length, e.time);
				return length;
			}
		}

		public AnimationEvent[] events { get { return m_events.ToArray(); } }

		public void AddEvent(AnimationEvent evt)
		{
			m_events.Add(evt);
			m_events.Sort((a, b) => a.time.CompareTo(b.time));
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
	}

	public class AnimationState
	{
		internal string m_name;
		internal AnimationClip m_clip;
		internal bool m_playing;
		internal int m_plays;

		public float speed { get; set; } = 1f;
		public float time { get; set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		// Not readonly: Instantiate gives the copy the clips of its original.
		List<AnimationState> m_states = new List<AnimationState>();
		AnimationClip m_clip;

		public AnimationClip clip
		{
			get
			{
				if (m_clip == null && m_gameObject != null && m_gameObject.m_blank) clip = new AnimationClip { name = "clip" };
				return m_clip;
			}
			set
			{
				m_clip = value;
				if (value != null) AddClip(value, value.name);
			}
		}

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name] { get { return State(name); } }

		AnimationState State(string name)
		{
			foreach (AnimationState s in m_states)
				if (s.m_name == name) return s;
			var state = new AnimationState { m_name = name, m_clip = new AnimationClip { name = name } };
			m_states.Add(state);
			return state;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			State(newName).m_clip = clip;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states)
					if (s.m_playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in m_states)
				if (s.m_name == name) return s.m_playing;
			return false;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation)
		{
			foreach (AnimationState s in m_states) s.m_playing = false;
			AnimationState state = State(animation);
			state.time = 0f;
			state.m_playing = true;
			state.m_plays++;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_states) { s.m_playing = false; s.time = 0f; }
		}

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationState s in m_states)
				if (s.m_name == name) return s.m_clip;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			if (clip != null) State(clip.name);
			return m_states.ToArray().GetEnumerator();
		}

		// One frame (called by the engine stand-in): each playing clip's time moves on by the frame's
		// time at its speed, the events it passes are sent to the scripts on this object, and a clip
		// that does not loop stops at its end. An event that plays or stops the animation ends the frame.
		internal void Step(float deltaTime)
		{
			foreach (AnimationState s in m_states.ToArray())
			{
				if (!s.m_playing) continue;
				int plays = s.m_plays;
				float length = s.m_clip.length, from = s.time, to = from + deltaTime * s.speed;
				bool loops = wrapMode == WrapMode.Loop, ends = !loops && to >= length;
				while (true)
				{
					float until = loops ? Math.Min(to, length) : to;
					foreach (AnimationEvent e in s.m_clip.m_events.ToArray())
					{
						if (e.time < from || (e.time >= until && !ends) || !m_gameObject.activeInHierarchy) continue;
						if (!Messages.SendToObject(m_gameObject, e.functionName, null))
							Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + s.m_name + "' has no receiver!");
						if (s.m_plays != plays || !s.m_playing) return;
					}
					if (!loops || to < length) break;
					from = 0f;
					to -= length;
				}
				s.time = ends ? 0f : to;
				if (ends) s.m_playing = false;
			}
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	// A curve through its keys, clamped at both ends. Keys made from a time and a value have flat
	// tangents, so each segment is the cubic Hermite ease between its two keys.
	public class AnimationCurve
	{
		readonly Keyframe[] m_keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			m_keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
			Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
		}

		public float Evaluate(float time)
		{
			if (m_keys.Length == 0) return 0f;
			if (time <= m_keys[0].time) return m_keys[0].value;
			if (time >= m_keys[m_keys.Length - 1].time) return m_keys[m_keys.Length - 1].value;
			int i = 1;
			while (m_keys[i].time < time) i++;
			Keyframe k0 = m_keys[i - 1], k1 = m_keys[i];
			float t = (time - k0.time) / (k1.time - k0.time);
			float h = t * t * (3f - 2f * t);
			return k0.value + (k1.value - k0.value) * h;
		}
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed { get; set; } = 1f;

		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool m_playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;

		public bool isPlaying { get { return m_playing && clip != null && loop; } }

		public void Play() { m_playing = true; }
		public void Stop() { m_playing = false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// The world-space box around the collider (a point at the object for a plain collider).
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0,
		NumbersAndPunctuation = 2,
		NumberPad = 4,
	}

	// No mouse or keyboard is attached. The touch screen reports the one finger the host puts on it
	// with the stand-in-only StandInTouch, until the host lifts it (StandInTouch(null)).
	public static class Input
	{
		static Touch? s_touch;

		public static int touchCount { get { return s_touch.HasValue ? 1 : 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static Touch GetTouch(int index) { return index == 0 && s_touch.HasValue ? s_touch.Value : default(Touch); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }

		// Stand-in only: the finger's screen position and phase in the frames to come; null: no finger.
		public static void StandInTouch(Touch? touch) { s_touch = touch; }
	}

	// The Java side of the Android player is not there: every call does nothing and answers default(T),
	// except that where a Java object is asked for (the current activity, ...) a blank one answers, which
	// again does nothing.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }

		static T Answer<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}

		public void Call(string methodName, params object[] args) { }

		public T Call<T>(string methodName, params object[] args) { return Answer<T>(); }

		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(); }

		public T Get<T>(string fieldName) { return Answer<T>(); }

		public T GetStatic<T>(string fieldName) { return Answer<T>(); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
		public static int PushLocalFrame(int capacity) { return 0; }
		public static IntPtr PopLocalFrame(IntPtr ptr) { return IntPtr.Zero; }
	}
}
