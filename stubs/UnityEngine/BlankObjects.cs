// Stand-in for the Unity engine: blank placeholders for scene and prefab content.
//
// The game's scenes and prefabs are engine data and are not written, so this stand-in fills what they
// would have held with blank objects:
// - When the start program adds a component (it builds the scenes), or one is added on demand or while
//   filling, each of its null fields of a Component or GameObject type that is public or
//   [SerializeField] gets a blank object named after the field, holding a blank component
//   of the field's type (a Transform field gets the blank object's transform). The blank object is a
//   child of the component's object; a field whose name says "prefab" gets a blank prefab asset
//   instead (not in the scene, as a prefab reference is). A field whose type is already held (by a
//   component of another class) on the component's own object or one of its parents gets that
//   component (a reference back up the hierarchy), which also ends cycles between component types;
//   a field of an abstract component type gets only such a reference;
//   below MaxDepth levels of blank objects, component fields are left null. A null Material field gets
//   a blank material (the scene's material asset). Null serialized strings,
//   arrays, lists and [Serializable] class fields get "", an empty array or list and a new instance,
//   as Unity's deserialization gives them. The null slots of a pre-sized array of such a type get
//   blank objects named after the field and the index. Engine components are not filled, nor is a
//   component that a script (the game's code) adds at run time: as in Unity, its fields keep their
//   declared values.
// - Resources.Load of a prefab that has no file gives a blank GameObject (an asset: not in the scene).
// - Instantiate of a blank object gives a blank object.
// - A blank object answers GetComponent<T> (and GetComponentInChildren<T>) with a blank T added on
//   demand, and Transform.Find/FindChild of a child it lacks with a blank child of that name: what
//   the scene or prefab would have held there. A component added on demand to a scene object gets
//   its Awake even when the object is inactive (the prefab's component woke when its copy was made).
// - Engine.CreateBlank(name) makes a blank scene object for the start program.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class BlankObjects
	{
		const int MaxDepth = 6;

		internal static GameObject NewPrefab(string name)
		{
			return new GameObject(name, true) { m_blank = true };
		}

		internal static GameObject NewSceneObject(string name, int depth)
		{
			return new GameObject(name) { m_blank = true, m_blankDepth = depth };
		}

		internal static GameObject NewChild(GameObject parent, string name)
		{
			var go = new GameObject(name, parent.m_asset) { m_blank = true, m_blankDepth = parent.m_blankDepth + 1 };
			go.layer = parent.layer;
			go.transform.m_parent = parent.transform;
			parent.transform.m_children.Add(go.transform);
			return go;
		}

		static bool Fillable(Type t)
		{
			if (t == typeof(GameObject)) return true;
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters;
		}

		// The field types Unity's serialization keeps.
		internal static bool Serialized(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		// What Unity's deserialization gives a serialized field that has no value in the scene.
		static object EmptyValue(Type t)
		{
			if (!Serialized(t)) return null;
			if (t == typeof(string)) return "";
			if (t.IsArray && t.GetArrayRank() == 1) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				try { return Activator.CreateInstance(t); }
				catch (TargetInvocationException) { return null; }
			}
			return null;
		}

		internal static Component AddOnDemand(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters) return null;
			return Engine.AddComponent(go, type, true, true);
		}

		internal static void Fill(Component c)
		{
			Type type = c.GetType();
			if (type.Assembly == typeof(Object).Assembly) return;
			GameObject owner = c.m_gameObject;
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					Array slots = f.GetValue(c) as Array;
					if (slots != null && slots.Rank == 1 && Fillable(f.FieldType.GetElementType()))
					{
						// A pre-sized array's empty slots hold what the scene set there.
						for (int i = 0; i < slots.Length; i++)
						{
							if (slots.GetValue(i) == null) slots.SetValue(Blank(owner, type, f.FieldType.GetElementType(), f.Name + i), i);
						}
						continue;
					}
					if (f.GetValue(c) != null) continue;
					// A field of an abstract component type holds the scene's concrete one: taken up the hierarchy.
					object value = Fillable(f.FieldType) ? Blank(owner, type, f.FieldType, f.Name)
						: typeof(Component).IsAssignableFrom(f.FieldType) ? Above(owner, type, f.FieldType)
						: f.FieldType == typeof(Material) ? new Material((Shader)null) { name = f.Name } : EmptyValue(f.FieldType);
					if (value != null) f.SetValue(c, value);
				}
			}
		}

		static Component Above(GameObject owner, Type ownerType, Type fieldType)
		{
			for (Transform t = owner.transform; t != null; t = t.m_parent)
			{
				Component up = Engine.Plain(t.m_gameObject, fieldType);
				if (up != null && up.GetType() != ownerType) return up;
			}
			return null;
		}

		static object Blank(GameObject owner, Type ownerType, Type fieldType, string name)
		{
			if (name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				GameObject prefab = NewPrefab(name);
				prefab.m_blankDepth = owner.m_blankDepth + 1;
				if (fieldType == typeof(GameObject)) return prefab;
				if (fieldType == typeof(Transform)) return prefab.transform;
				return owner.m_blankDepth >= MaxDepth ? null : Engine.AddComponent(prefab, fieldType);
			}
			if (fieldType == typeof(GameObject)) return NewChild(owner, name);
			if (fieldType == typeof(Transform)) return NewChild(owner, name).transform;
			Component above = Above(owner, ownerType, fieldType);
			if (above != null) return above;
			if (owner.m_blankDepth >= MaxDepth) return null;
			GameObject child = NewChild(owner, name);
			return Engine.AddComponent(child, fieldType);
		}
	}
}
