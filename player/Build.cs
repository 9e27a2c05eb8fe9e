// Scene set-up helpers: blank placeholder objects (no art) carrying the project's own components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, bool active)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel l = Add<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	/// <summary>A tappable object: a collider and NGUI's OnClick receiver.</summary>
	public static T Tappable<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	public static ButtonManager Button(int index, string name, GameObject parent)
	{
		ButtonManager b = Tappable<ButtonManager>(name, parent);
		b.ButtonIndex = index;
		return b;
	}

	/// <summary>The inspector numbers of src/Data/NAME (copied beside the build), as JSON.</summary>
	public static JsonElement Data(string name)
	{
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name))))
			return doc.RootElement.Clone();
	}

	static List<GameObject> prefabs = new List<GameObject>();

	public static GameObject Prefab(string name)
	{
		GameObject p = EngineHost.CreatePrefab(name);
		prefabs.Add(p);
		return p;
	}

	/// <summary>Runs the generic pass over the scene's objects and the prefabs made for it.</summary>
	public static void FillAll()
	{
		foreach (GameObject go in EngineHost.SceneObjects())
			if (go.transform.parent == null) Fill(go);
		foreach (GameObject p in prefabs) Fill(p);
		prefabs.Clear();
	}

	/// <summary>Generic pass: fills each unassigned GameObject or engine/NGUI component field of the
	/// project's components under root with a blank placeholder child named after the field;
	/// a field of one of the project's own types gets the scene's instance, if there is one.</summary>
	public static void Fill(GameObject root)
	{
		List<MonoBehaviour> all = new List<MonoBehaviour>();
		Collect(root.transform, all);
		foreach (MonoBehaviour mb in all)
		{
			if (mb.GetType().Assembly != typeof(Global).Assembly) continue;
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.FieldType.IsArray)
				{
					Type et = f.FieldType.GetElementType();
					Array arr = (Array)f.GetValue(mb);
					if (arr == null || !Fillable(et)) continue;
					for (int i = 0; i < arr.Length; i++)
						if (IsNull(arr.GetValue(i))) arr.SetValue(Blank(et, f.Name + "_" + i, mb), i);
				}
				else if (Fillable(f.FieldType) && IsNull(f.GetValue(mb)))
					f.SetValue(mb, Blank(f.FieldType, f.Name, mb));
			}
		}
	}

	static void Collect(Transform t, List<MonoBehaviour> all)
	{
		foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>()) all.Add(mb);
		foreach (Transform c in t) Collect(c, all);
	}

	static bool IsNull(object o)
	{
		return o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null);
	}

	static bool Fillable(Type t)
	{
		return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
	}

	static object Blank(Type t, string name, MonoBehaviour owner)
	{
		if (t.Assembly == typeof(Global).Assembly)
			return UnityEngine.Object.FindObjectOfType(t);
		GameObject go = Obj(name, owner.gameObject);
		if (t == typeof(GameObject))
		{
			go.SetActive(false);
			return go;
		}
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}
}
