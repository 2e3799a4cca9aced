// Stand-in for the Unity engine: Instantiate, a copy of an object with its children and components.
// As in Unity, the copy's components get the serialized field values of the original (public or
// [SerializeField] fields; arrays and lists copied), references to objects inside the copied hierarchy
// point at their copies, other fields keep the values the component's constructor gave them; then the
// copy's scripts are woken (Awake, OnEnable).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var comp = original as Component;
			var go = original as GameObject ?? (comp != null ? comp.gameObject : null);
			if (go == null)
			{
				var material = original as Material;
				Object asset = material != null ? new Material(material) : original.ShallowCopy();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
			{
				var from = pair.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Engine.WakeTree(copy);
			return comp != null ? (Object)map[comp] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var dst = new GameObject(src.name, false)
			{
				m_activeSelf = src.m_activeSelf,
				m_blank = src.m_blank,
				m_blankDepth = src.m_blankDepth,
			};
			dst.layer = src.layer;
			dst.tag = src.tag;
			Transform st = src.transform, dt = dst.transform;
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			if (parent != null)
			{
				dt.m_parent = parent;
				parent.m_children.Add(dt);
			}
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component n;
				try { n = (Component)Activator.CreateInstance(c.GetType(), true); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); continue; }
				n.m_gameObject = dst;
				dst.m_components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.m_children) CopyTree(child.m_gameObject, dt, map);
			return dst;
		}

		static bool EngineField(FieldInfo f)
		{
			Type d = f.DeclaringType;
			return d == typeof(Object) || d == typeof(Component) || d == typeof(Behaviour) || d == typeof(MonoBehaviour);
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			var bfrom = from as Behaviour;
			if (bfrom != null) ((Behaviour)to).enabled = bfrom.enabled;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (EngineField(f)) continue;
					if (engine)
					{
						if (!f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
						continue;
					}
					if (f.IsInitOnly || f.IsNotSerialized || !BlankObjects.Serialized(f.FieldType)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null) return null;
			var obj = value as Object;
			if (obj != null)
			{
				object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			Type t = value.GetType();
			if (t.IsValueType || value is string || depth > 8) return value;
			var array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
				return list;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) || t.Assembly == typeof(Object).Assembly)
			{
				object copy = s_memberwiseClone.Invoke(value, null);
				for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
					foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.FieldType.IsValueType) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}

		static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
