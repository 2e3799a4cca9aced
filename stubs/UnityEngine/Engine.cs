// Stand-in for the Unity engine: the engine's own loop. This type exists only in the stand-in (Unity
// has no such API); the start program that plays the Unity host's part drives it:
//
//   UnityEngine.StandIn.Engine.SceneLoader = name => { ... };  // called by Application.LoadLevel(name):
//                                                              // build the scene's objects there (what
//                                                              // the setter's assembly adds is scene
//                                                              // content, filled: BlankObjects.cs)
//   UnityEngine.StandIn.Engine.RunFrame();        // one frame: Start, trigger contacts, Update, Invoke,
//   UnityEngine.StandIn.Engine.RunFrames(n);      //   coroutines, animations (and their events), LateUpdate,
//                                                 //   end-of-frame coroutines, Destroy, level load
//   UnityEngine.StandIn.Engine.FrameTime = 1f/30; // game seconds a frame advances Time (default 1/30)
//   UnityEngine.StandIn.Engine.ActiveObjects();   // the scene's GameObjects that are active in the hierarchy
//   UnityEngine.StandIn.Engine.CreateBlank(name); // a blank scene object, as a scene would hold it: it
//                                                 //   answers GetComponent<T> with a blank T (BlankObjects.cs)
//   UnityEngine.StandIn.Engine.Pause(bool);       // sends OnApplicationPause(bool)
//   UnityEngine.StandIn.Engine.Quit();            // sends OnApplicationQuit, saves PlayerPrefs, sets HasQuit
//
// Frames do not wait for real time: a caller that waits for HTTP replies (WWW) sleeps between frames.
// Awake and OnEnable are sent when a component is added to an active object (or when its object becomes
// active; a blank object's component added on demand gets its Awake at once, see BlankObjects.cs),
// OnDisable/OnDestroy when it is disabled/destroyed (an Animation stops when its object is deactivated).
// Exceptions thrown by a script are logged with Debug.LogException and the frame goes on, as in Unity.
// Trigger contacts, as the physics step before Update raises them: two enabled colliders of active objects
// whose boxes (Collider.bounds) overlap touch, and the scripts of both objects get OnTriggerEnter(other)
// the first frame, OnTriggerStay(other) the frames after and OnTriggerExit(other) the frame they part (no
// rigidbodies or trigger flags are held: every collider counts as a trigger).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		sealed class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
		}

		sealed class PendingDestroy
		{
			public Object Target;
			public float Time;
		}

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly List<PendingDestroy> s_destroy = new List<PendingDestroy>();
		static readonly List<Component> s_pendingWake = new List<Component>();
		static int s_filling;
		static string s_pendingLevel;
		static bool s_inFrame;
		static bool s_endOfFrame;

		public static Action<string> SceneLoader { get; set; }

		public static float FrameTime { get; set; } = 1f / 30f;

		public static bool HasQuit { get; private set; }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void RunFrame()
		{
			float dt = FrameTime;
			Time.s_deltaTime = dt * Time.timeScale;
			Time.s_time += Time.s_deltaTime;
			Time.s_frameCount++;
			s_inFrame = true;
			try
			{
				List<MonoBehaviour> behaviours = LiveBehaviours();
				foreach (MonoBehaviour b in behaviours)
				{
					if (b.m_started || !Live(b)) continue;
					b.m_started = true;
					Messages.Send(b, "Start");
				}
				StepTriggers();
				foreach (MonoBehaviour b in behaviours)
					if (b.m_started && Live(b)) Messages.Send(b, "Update");
				RunInvokes();
				StepCoroutines();
				StepAnimations();
				foreach (MonoBehaviour b in behaviours)
					if (b.m_started && Live(b)) Messages.Send(b, "LateUpdate");
				s_endOfFrame = true;
				StepCoroutines();
				s_endOfFrame = false;
				RunDestroys();
				LoadPendingLevel();
			}
			finally
			{
				s_inFrame = false;
				s_endOfFrame = false;
			}
		}

		public static GameObject[] ActiveObjects()
		{
			var list = new List<GameObject>();
			foreach (GameObject go in s_objects)
				if (go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		public static GameObject CreateBlank(string name) { return BlankObjects.NewSceneObject(name, 0); }

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in LiveBehaviours()) Messages.Send(b, "OnApplicationPause", paused);
		}

		public static void Quit()
		{
			if (HasQuit) return;
			HasQuit = true;
			foreach (MonoBehaviour b in LiveBehaviours()) Messages.Send(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// ---- objects ----

		internal static void Register(GameObject go) { s_objects.Add(go); }

		internal static GameObject[] SceneObjects() { return s_objects.ToArray(); }

		static bool Live(Behaviour b)
		{
			return !b.m_destroyed && b.enabled && b.m_gameObject != null && !b.m_gameObject.m_asset && b.m_gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					var b = c as MonoBehaviour;
					if (b != null && b.m_awoken && Live(b)) list.Add(b);
				}
			}
			return list;
		}

		internal static Component AddComponent(GameObject go, Type type) { return AddComponent(go, type, false, true); }

		// GameObject.AddComponent: a component the start program adds (the assembly that set SceneLoader,
		// which builds the scenes) is scene content and is filled; one the game's code adds at run time is
		// not: as in Unity, its fields keep their declared values.
		internal static Component AddComponent(GameObject go, Type type, Assembly caller)
		{
			return AddComponent(go, type, false, SceneLoader != null && caller == SceneLoader.Method.Module.Assembly);
		}

		// awakeEvenInactive: a component supplied on demand for a prefab's copy woke when the copy was
		// made, even if the copy has been set inactive since (Awake only; OnEnable waits for activation).
		// fill: its blank fields get the scene's blank contents (BlankObjects.Fill).
		internal static Component AddComponent(GameObject go, Type type, bool awakeEvenInactive, bool fill)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: cannot add a component of type " + type);
				return null;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && Plain(go, req.m_Type0) == null) AddComponent(go, req.m_Type0, false, fill);
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			c.m_gameObject = go;
			go.m_components.Add(c);
			// Blank objects made while filling fields are woken after the component that asked for them,
			// parents first, as when a scene or prefab is loaded whole.
			bool nested = s_filling > 0;
			if (nested) s_pendingWake.Add(c);
			s_filling++;
			try { if (fill) BlankObjects.Fill(c); }
			finally { s_filling--; }
			if (nested) return c;
			if (!go.m_asset && (go.activeInHierarchy || awakeEvenInactive)) Wake(c);
			while (s_pendingWake.Count > 0)
			{
				Component[] pending = s_pendingWake.ToArray();
				s_pendingWake.Clear();
				foreach (Component p in pending)
					if (!p.m_gameObject.m_asset && (p.m_gameObject.activeInHierarchy || awakeEvenInactive)) Wake(p);
			}
			return c;
		}

		internal static Component Plain(GameObject go, Type type)
		{
			foreach (Component c in go.m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}

		static void Wake(Component c)
		{
			if (c.m_awoken || c.m_destroyed) return;
			c.m_awoken = true;
			Messages.Send(c, "Awake");
			var b = c as Behaviour;
			if (b != null && b.enabled && !c.m_destroyed && c.m_gameObject.activeInHierarchy) Messages.Send(c, "OnEnable");
		}

		internal static void WakeTree(GameObject go)
		{
			if (go.m_asset || !go.activeInHierarchy) return;
			foreach (Component c in go.m_components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.m_children.ToArray()) WakeTree(child.m_gameObject);
		}

		// Makes a change (SetActive, a new parent) and sends the messages of the objects at and below go
		// whose activeInHierarchy it changed: Awake/OnEnable when they become active, OnDisable (and the
		// end of their coroutines) when they become inactive.
		internal static void ChangeActivation(GameObject go, Action change)
		{
			if (go.m_asset) { change(); return; }
			var tree = new List<GameObject>();
			Collect(go.transform, tree);
			var before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++) before[i] = tree[i].activeInHierarchy;
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject x = tree[i];
				bool after = x.activeInHierarchy;
				if (before[i] == after || x.m_destroyed) continue;
				if (after) Activate(x);
				else Deactivate(x);
			}
		}

		static void Collect(Transform t, List<GameObject> into)
		{
			into.Add(t.m_gameObject);
			foreach (Transform child in t.m_children) Collect(child, into);
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				if (!c.m_awoken) Wake(c);
				else
				{
					var b = c as Behaviour;
					if (b != null && b.enabled && !c.m_destroyed) Messages.Send(c, "OnEnable");
				}
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				var b = c as Behaviour;
				if (b != null && b.m_awoken && b.enabled && !c.m_destroyed) Messages.Send(c, "OnDisable");
				var mb = c as MonoBehaviour;
				if (mb != null) StopCoroutines(mb, x => true);
				// An animation stops with its object, as Unity's legacy Animation does.
				var animation = c as Animation;
				if (animation != null) animation.Stop();
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			s_destroy.Add(new PendingDestroy { Target = obj, Time = Time.time + t });
		}

		static void RunDestroys()
		{
			foreach (PendingDestroy p in s_destroy.ToArray())
			{
				if (p.Time > Time.time) continue;
				s_destroy.Remove(p);
				if (p.Target) DestroyNow(p.Target);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			var go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			var c = obj as Component;
			if (c != null)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				DestroyComponent(c, true);
				return;
			}
			obj.m_destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_destroyed) return;
			if (!go.m_asset)
			{
				var tree = new List<GameObject>();
				Collect(go.transform, tree);
				foreach (GameObject x in tree)
					if (x.activeInHierarchy) Deactivate(x);
			}
			DestroyTree(go);
			Transform t = go.transform;
			if (t.m_parent != null) t.m_parent.m_children.Remove(t);
			t.m_parent = null;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.m_gameObject);
			foreach (Component c in go.m_components.ToArray()) DestroyComponent(c, false);
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		static void DestroyComponent(Component c, bool alone)
		{
			if (c.m_destroyed) return;
			var b = c as Behaviour;
			if (alone && b != null && b.m_awoken && b.enabled && c.m_gameObject.activeInHierarchy) Messages.Send(c, "OnDisable");
			if (c.m_awoken) Messages.Send(c, "OnDestroy");
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb, x => true);
				s_invokes.RemoveAll(i => ReferenceEquals(i.Owner, mb));
			}
			c.m_destroyed = true;
			if (alone) c.m_gameObject.m_components.Remove(c);
		}

		// ---- levels ----

		internal static void RequestLevel(string name) { s_pendingLevel = name; }

		static void LoadPendingLevel()
		{
			if (s_pendingLevel == null) return;
			string name = s_pendingLevel;
			s_pendingLevel = null;
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyGameObject(go);
			Application.s_loadedLevelName = name;
			Action<string> loader = SceneLoader;
			if (loader == null) return;
			try { loader(name); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// ---- animations ----

		static void StepAnimations()
		{
			var list = new List<Animation>();
			foreach (GameObject go in s_objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					var a = c as Animation;
					if (a != null && Live(a)) list.Add(a);
				}
			}
			foreach (Animation a in list)
				if (Live(a)) a.Step(Time.s_deltaTime);
		}

		// ---- trigger contacts ----

		static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

		static void StepTriggers()
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in s_objects)
			{
				if (!go.activeInHierarchy || go.m_asset) continue;
				foreach (Component c in go.m_components)
				{
					var collider = c as Collider;
					if (collider != null && collider.enabled && !c.m_destroyed) colliders.Add(collider);
				}
			}
			// Only the pairs where a side has a script that takes the messages are looked at.
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				if (!HearsTriggers(colliders[i].m_gameObject)) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.m_gameObject == b.m_gameObject || touching.Contains((b, a)) || !Overlap(a.bounds, b.bounds)) continue;
					touching.Add((a, b));
				}
			}
			HashSet<(Collider, Collider)> before = s_touching;
			s_touching = touching;
			foreach ((Collider a, Collider b) in before)
				if (!touching.Contains((a, b)) && !touching.Contains((b, a))) Touch(a, b, "OnTriggerExit");
			foreach ((Collider a, Collider b) in touching)
				Touch(a, b, before.Contains((a, b)) || before.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter");
		}

		static bool HearsTriggers(GameObject go)
		{
			foreach (Component c in go.m_components)
			{
				var b = c as MonoBehaviour;
				if (b != null && (Messages.Has(b, "OnTriggerEnter") || Messages.Has(b, "OnTriggerStay") || Messages.Has(b, "OnTriggerExit"))) return true;
			}
			return false;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static void Touch(Collider a, Collider b, string message)
		{
			if (!a.m_destroyed && !b.m_destroyed) Messages.SendToObject(a.m_gameObject, message, b);
			if (!a.m_destroyed && !b.m_destroyed) Messages.SendToObject(b.m_gameObject, message, a);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			s_invokes.Add(new Invocation { Owner = owner, Method = method, Time = Time.time + time });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in s_invokes.ToArray())
			{
				if (i.Time > Time.time || !s_invokes.Contains(i)) continue;
				if (i.Owner.m_destroyed) { s_invokes.Remove(i); continue; }
				if (!i.Owner.m_gameObject.activeInHierarchy) continue;
				s_invokes.Remove(i);
				Messages.Send(i.Owner, i.Method);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.m_gameObject == null || owner.m_gameObject.m_asset || !owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
			c.m_stack.Push(routine);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (!ReferenceEquals(c.m_owner, owner) || !match(c)) continue;
				c.m_done = true;
				s_coroutines.Remove(c);
			}
		}

		static bool Ready(Coroutine c)
		{
			if (Time.s_frameCount < c.m_waitFrame) return false;
			object w = c.m_wait;
			if (s_endOfFrame) return w is WaitForEndOfFrame;
			if (w == null) return true;
			if (w is WaitForEndOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.m_waitUntil;
			var www = w as WWW;
			if (www != null) return www.isDone;
			var other = w as Coroutine;
			if (other != null) return other.m_done;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done || !Ready(c)) continue;
				if (c.m_owner.m_destroyed || !c.m_owner.m_gameObject.activeInHierarchy)
				{
					c.m_done = true;
					s_coroutines.Remove(c);
					continue;
				}
				Step(c);
			}
		}

		static void Step(Coroutine c)
		{
			while (true)
			{
				if (c.m_done) return;
				if (c.m_stack.Count == 0)
				{
					c.m_done = true;
					s_coroutines.Remove(c);
					return;
				}
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_done = true;
					s_coroutines.Remove(c);
					return;
				}
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.Pop();
					continue;
				}
				object y = top.Current;
				c.m_wait = null;
				c.m_waitFrame = Time.s_frameCount + 1;
				var nested = y as IEnumerator;
				if (nested != null)
				{
					c.m_stack.Push(nested);
					continue;
				}
				var other = y as Coroutine;
				if (other != null)
				{
					if (other.m_done) continue;
					c.m_wait = other;
					return;
				}
				var seconds = y as WaitForSeconds;
				if (seconds != null)
				{
					c.m_wait = seconds;
					c.m_waitUntil = Time.time + seconds.m_seconds;
					return;
				}
				if (y is WaitForEndOfFrame)
				{
					c.m_wait = y;
					if (s_inFrame && !s_endOfFrame) c.m_waitFrame = Time.s_frameCount;
					return;
				}
				if (y is WWW) c.m_wait = y;
				return;
			}
		}
	}

	// Calls a script's message methods by name (public or not, declared on the class or a base class).
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> s_cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Candidates(Type type, string name)
		{
			var key = (type, name);
			MethodInfo[] found;
			if (s_cache.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
				if (list.Count > 0) break;
			}
			found = list.ToArray();
			s_cache[key] = found;
			return found;
		}

		static MethodInfo Pick(MethodInfo[] candidates, object value, bool hasValue)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 0) { if (none == null) none = m; }
				else if (one == null && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) one = m;
			}
			return hasValue && one != null ? one : none ?? one;
		}

		// Calls the method; an IEnumerator it returns is started as a coroutine unless the caller wants it.
		internal static object Call(MonoBehaviour b, string name, object value, bool returnResult)
		{
			MethodInfo m = Pick(Candidates(b.GetType(), name), value, value != null);
			if (m == null) return null;
			object result;
			try { result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
			if (returnResult) return result;
			var routine = result as IEnumerator;
			if (routine != null && b.m_gameObject.activeInHierarchy) Engine.StartCoroutine(b, routine, name);
			return result;
		}

		internal static void Send(Component c, string name)
		{
			var b = c as MonoBehaviour;
			if (b != null) Call(b, name, null, false);
		}

		internal static void Send(Component c, string name, object value)
		{
			var b = c as MonoBehaviour;
			if (b != null) Call(b, name, value, false);
		}

		internal static bool Has(MonoBehaviour b, string name) { return Candidates(b.GetType(), name).Length > 0; }

		// SendMessage: every script on an active object that has the method receives it.
		internal static bool SendToObject(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.m_destroyed || !Has(b, name)) continue;
				received = true;
				Call(b, name, value, false);
			}
			return received;
		}
	}
}
