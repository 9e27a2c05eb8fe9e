// Stand-in for UnityEngine.Object: names, destroyed-means-null, Instantiate (clones with references remapped), Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }
		public int GetInstanceID() { return m_id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o)
		{
			Object other = o as Object;
			if (o != null && ReferenceEquals(other, null)) return false;
			return this == other;
		}
		public override int GetHashCode() { return m_id; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null), bn = ReferenceEquals(b, null);
			if (an && bn) return true;
			if (an) return b.m_destroyed;
			if (bn) return a.m_destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.m_id = ++s_nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject src = go != null ? go : comp.gameObject;
			GameObject clone = CloneTree(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
			clone.name = src.name + "(Clone)";
			if (place)
			{
				clone.transform.localPosition = position;
				clone.transform.localRotation = rotation;
			}
			else if (src.transform.parent != null)
			{
				// A clone is a root: it keeps the original's world placement.
				clone.transform.localPosition = src.transform.position;
				clone.transform.localRotation = src.transform.rotation;
			}
			EngineHost.Created(clone);
			return go != null ? (Object)clone : map[comp];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_active = src.m_active;
			Transform t = go.transform, st = src.transform;
			if (parent != null)
			{
				t.m_parent = parent;
				parent.m_children.Add(t);
			}
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			t.m_eulerHint = st.m_eulerHint;
			map[src] = go;
			map[src.transform] = t;
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)n).m_enabled = b.m_enabled;
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.m_children.ToArray())
				CloneTree(child.gameObject, t, map);
			return go;
		}

		// Copies what Unity serialises: public and [SerializeField] fields of scripts (every field of the engine's own components).
		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			bool all = type.Assembly == typeof(Object).Assembly;
			for (Type k = type; k != null && k != typeof(Object) && k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					object v;
					if (CopyValue(f.FieldType, f.GetValue(src), map, depth, out v)) f.SetValue(dst, v);
				}
			}
		}

		static bool CopyValue(Type t, object v, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object mapped;
				if (v != null && map.TryGetValue((Object)v, out mapped)) result = mapped;
				return true;
			}
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				object dummy;
				if ((t.IsArray && t.GetArrayRank() != 1) || e.IsArray || !CopyValue(e, null, map, depth, out dummy)) return false;
				if (v == null) return true;
				IList from = (IList)v;
				IList to = t.IsArray ? (IList)Array.CreateInstance(e, from.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < from.Count; i++)
				{
					object item;
					CopyValue(e, from[i], map, depth, out item);
					if (t.IsArray) to[i] = item; else to.Add(item);
				}
				result = to;
				return true;
			}
			if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return true;
			if (t.Assembly == typeof(object).Assembly || t.IsAbstract || t.IsInterface || !t.IsDefined(typeof(SerializableAttribute), false)) return false;
			// A null field of a [Serializable] class stays null in the clone here, whereas Unity's
			// serializer does not keep null for such classes and gives a new instance.
			if (v == null || depth >= 7) { result = null; return true; }
			object copy = t.IsValueType ? v : RuntimeHelpers.GetUninitializedObject(v.GetType());
			if (!t.IsValueType && v.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				copy = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, copy, v.GetType(), map, depth + 1);
			result = copy;
			return true;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (EngineHost.IsAsset(obj))
			{
				EngineHost.Output("error: Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (t > 0f) EngineHost.s_timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else EngineHost.s_destroyQueue.Add(obj);
		}
		/// <summary>
		/// No asset check here, unlike Unity, which refuses to destroy an asset with
		/// DestroyImmediate unless allowDestroyingAssets is passed.
		/// </summary>
		public static void DestroyImmediate(Object obj) { if (obj != null) EngineHost.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.m_keep = true;
		}

		// Active scene objects only.
		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.s_objects.ToArray())
			{
				if (!EngineHost.IsLive(go)) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}
}
