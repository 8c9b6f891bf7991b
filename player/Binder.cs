using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what a Unity scene file does for a component's serialized fields: each null field of a
/// component, GameObject or asset type gets a blank child object (or blank asset) of that type,
/// named after the field. Arrays get the length the caller gives (the code indexes them), else none.
/// </summary>
public static class Binder
{
	const int MaxDepth = 3;

	public static T Add<T>(GameObject go, params (string field, int length)[] arrays) where T : Component
	{
		T c = go.GetComponent<T>() ?? go.AddComponent<T>();
		Bind(c, arrays);
		return c;
	}

	public static void Bind(Component c, params (string field, int length)[] arrays)
	{
		var lengths = new Dictionary<string, int>();
		foreach (var a in arrays) lengths[a.field] = a.length;
		Bind(c, lengths, 0);
	}

	static void Bind(Component c, Dictionary<string, int> lengths, int depth)
	{
		// Only the game's own scripts: engine and NGUI components keep their defaults.
		if (depth > MaxDepth || c.GetType().Assembly.GetName().Name != "Assembly-CSharp") return;
		foreach (FieldInfo f in Fields(c.GetType()))
		{
			Type t = f.FieldType;
			if (f.GetValue(c) != null) continue;
			if (t.IsArray)
			{
				Type e = t.GetElementType();
				int n;
				if (!lengths.TryGetValue(f.Name, out n)) n = 0;
				Array arr = Array.CreateInstance(e, n);
				for (int i = 0; i < n; i++) arr.SetValue(Make(e, c.transform, f.Name + i, depth), i);
				f.SetValue(c, arr);
			}
			else
			{
				object v = Make(t, c.transform, f.Name, depth);
				if (v != null) f.SetValue(c, v);
			}
		}
	}

	static IEnumerable<FieldInfo> Fields(Type t)
	{
		for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector)) : f.IsDefined(typeof(SerializeField)))
					yield return f;
	}

	static object Make(Type t, Transform parent, string name, int depth)
	{
		if (t == typeof(GameObject)) return Child(parent, name);
		if (t == typeof(Transform)) return Child(parent, name).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			if (t.IsAbstract) return null;
			Component c = Child(parent, name).AddComponent(t);
			Bind(c, new Dictionary<string, int>(), depth + 1);
			return c;
		}
		if (t == typeof(Material)) return new Material(Shader.Find("Diffuse"));
		if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(1, 1);
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
			return Activator.CreateInstance(t);
		return null;
	}

	public static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}
}
