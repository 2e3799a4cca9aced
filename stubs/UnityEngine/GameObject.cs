// Stand-in for the Unity engine: GameObject (name, tag, layer, activation, the components it holds,
// Find by name or path, SendMessage by method name). Placeholder ("blank") objects, which stand for
// scene or prefab content that is not written, add a blank component when one is asked for
// (see BlankObjects.cs).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		readonly Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_dontDestroyOnLoad;
		internal bool m_blank;   // placeholder for scene/prefab content
		internal bool m_asset;   // a loaded prefab: not part of the scene, gets no messages
		internal int m_blankDepth;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_asset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_transform.m_awoken = true;
			m_components.Add(m_transform);
			if (!asset) Engine.Register(this);
		}

		public Transform transform { get { return m_transform; } }

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Any int is kept as the layer here, while Unity accepts only 0 to 31 and logs an error
		/// for other values.
		/// </summary>
		public int layer { get; set; }

		/// <summary>
		/// Any string can be set as the tag here, while Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed) return false;
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			Engine.ChangeActivation(this, () => m_activeSelf = value);
		}

		public void SetActiveRecursively(bool state)
		{
			Engine.ChangeActivation(this, () => SetActiveSelfDeep(m_transform, state));
		}

		static void SetActiveSelfDeep(Transform t, bool state)
		{
			t.m_gameObject.m_activeSelf = state;
			foreach (Transform c in t.m_children.ToArray()) SetActiveSelfDeep(c, state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T), Assembly.GetCallingAssembly()); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType, Assembly.GetCallingAssembly()); }

		public T GetComponent<T>()
		{
			Component c = GetComponent(typeof(T));
			return c != null ? (T)(object)c : default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			// Unity gives null when no live component of the type is found; a placeholder object
			// instead gets one added here, so the call still returns a component.
			if (m_blank) return BlankObjects.AddOnDemand(this, type);
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in m_components)
				if (c is T && !c.m_destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			Component c = GetComponentInChildren(typeof(T));
			return c != null ? (T)(object)c : default(T);
		}

		Component GetComponentInChildren(Type type)
		{
			Component found = FindInChildren(m_transform, type);
			// Where Unity gives null, a placeholder gets the component added to itself, not to a
			// child, and only while it is active in the hierarchy.
			if (found == null && m_blank && activeInHierarchy) found = BlankObjects.AddOnDemand(this, type);
			return found;
		}

		static Component FindInChildren(Transform t, Type type)
		{
			GameObject go = t.m_gameObject;
			if (!go.activeInHierarchy) return null;
			foreach (Component c in go.m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			foreach (Transform child in t.m_children)
			{
				Component c = FindInChildren(child, type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}

		Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			CollectInChildren(m_transform, type, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
		{
			GameObject go = t.m_gameObject;
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) list.Add(c);
			foreach (Transform child in t.m_children) CollectInChildren(child, type, includeInactive, list);
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name != first || !go.activeInHierarchy) continue;
				if (rooted && go.transform.parent != null) continue;
				if (slash < 0) return go;
				Transform t = go.transform.Find(path.Substring(slash + 1), false);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Messages.SendToObject(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Unity 4 shortcut properties.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}
}
