// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// Instantiate: clones an object tree with its components and their serialized fields, pointing
// references into the original tree at the clones, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

// [NonSerialized] and [Serializable] are read from the metadata flags they set.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
	/// <summary>
	/// Copies a GameObject tree in two passes while lifecycle calls are held off. CreateTree makes
	/// each object and an empty component of each type, recording original-to-clone pairs in a map.
	/// The fields of each non-Transform component are then copied, with Object references looked up
	/// in that map so links inside the tree point at the clones and others stay shared. AfterClone
	/// then runs on each cloned component, and Reconcile brings Awake and OnEnable. An Object
	/// outside any GameObject goes through CloneAsset instead.
	/// </summary>
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 10;

		internal static Object Instantiate(Object original, bool setPose, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = original as GameObject;
			if ((object)comp != null) src = comp.m_GameObject;
			if ((object)src == null)
			{
				Object copy = original.CloneAsset();
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			Engine.suspend++;
			try
			{
				clone = CreateTree(src, null, map);
				Transform st = src.m_Transform, ct = clone.m_Transform;
				ct.m_LocalPosition = setPose ? position : st.position;
				ct.m_LocalRotation = (setPose ? rotation : st.rotation).Normalized();
				ct.m_LocalScale = st.m_LocalScale;
				foreach (KeyValuePair<Object, Object> kv in map)
				{
					Component from = kv.Key as Component;
					if ((object)from == null || from is Transform) continue;
					CopyComponent(from, (Component)kv.Value, map);
				}
				foreach (KeyValuePair<Object, Object> kv in map)
				{
					Component to = kv.Value as Component;
					if ((object)to != null) to.AfterClone();
				}
				clone.m_Name = src.m_Name + "(Clone)";
			}
			finally { Engine.suspend--; }
			Engine.Reconcile(clone);
			return (object)comp != null ? map[comp] : clone;
		}

		static GameObject CreateTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.m_Name);
			go.m_Tag = src.m_Tag;
			go.layer = src.layer;
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			Transform s = src.m_Transform, t = go.m_Transform;
			map[s] = t;
			t.m_LocalPosition = s.m_LocalPosition;
			t.m_LocalRotation = s.m_LocalRotation;
			t.m_LocalScale = s.m_LocalScale;
			if ((object)parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				map[c] = Engine.CreateComponent(go, c.GetType());
			}
			foreach (Transform child in s.m_Children.ToArray())
				CreateTree(child.m_GameObject, t, map);
			return go;
		}

		static void CopyComponent(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral) continue;
					if (engineType)
					{
						if (f.IsInitOnly) continue;
						f.SetValue(to, CopyEngineValue(f.GetValue(from), map));
					}
					else if (IsSerialized(f))
						f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, 0));
				}
			}
		}

		// Engine components keep all their state: references remapped, arrays copied.
		static object CopyEngineValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null) return Remap(o, map);
			Array a = v as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap((Object)copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}

		static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			if ((object)o == null) return null;
			Object r;
			return map.TryGetValue(o, out r) ? r : o;
		}

		// Unity's rule: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type.
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			if (f.IsDefined(typeof(CompilerGeneratedAttribute), false)) return false;
			return IsSerializableType(f.FieldType, true);
		}

		static bool IsSerializableType(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
			return IsCustomSerializable(t);
		}

		static bool IsCustomSerializable(Type t)
		{
			if (t.IsAbstract || t.IsInterface || t.IsGenericType || typeof(Delegate).IsAssignableFrom(t)) return false;
			if ((t.Attributes & TypeAttributes.Serializable) == 0) return false;
			string ns = t.Namespace ?? "";
			return !(ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal));
		}

		static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
		{
			// A null list, array or [Serializable] class field stays null in the clone, whereas
			// Unity's serializer has no null for these and gives the clone an empty or
			// default-built one.
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null) return Remap(o, map);
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Type et = t.GetElementType();
				Array copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) list.Add(CopyValue(item, et, map, depth + 1));
				return list;
			}
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
			if (!IsCustomSerializable(declared) || depth >= MaxDepth) return t.IsValueType ? v : null;
			// A [Serializable] class or struct is copied by value, field by field.
			object copyObj = declared.IsValueType ? v : CreateInstance(declared);
			for (Type bt = declared; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
			{
				foreach (FieldInfo f in bt.GetFields(Fields))
				{
					if (f.IsLiteral || !IsSerialized(f)) continue;
					f.SetValue(copyObj, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
				}
			}
			return copyObj;
		}

		static object CreateInstance(Type t)
		{
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
		}
	}
}
