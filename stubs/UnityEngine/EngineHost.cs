// Stand-in for the Unity player loop: the scene's objects, the frame (Start, Update, Invoke, coroutines, triggers, destroys), scene loads and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static Action<string> SceneLoader;
		public static string LoadedScene = "";
		public static SystemLanguage Language = SystemLanguage.English;
		public static Action<string> Output = Console.WriteLine;
		public static string LastURL;
		public static bool QuitRequested;
		public static Vector3 MousePosition;
		public static bool MouseButton;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time, repeat;
			public Invocation(MonoBehaviour target, string method, float time, float repeat) { this.target = target; this.method = method; this.time = time; this.repeat = repeat; }
		}

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<Invocation> s_invokes = new List<Invocation>();
		internal static List<Object> s_destroyQueue = new List<Object>();
		internal static List<KeyValuePair<float, Object>> s_timedDestroys = new List<KeyValuePair<float, Object>>();
		static List<MonoBehaviour> s_loadQueue = new List<MonoBehaviour>();
		static int s_loadDepth;
		static string s_pendingLoad;
		static bool s_inFrame, s_waking;
		static HashSet<long> s_touching = new HashSet<long>();
		static Dictionary<Type, Dictionary<string, List<MethodInfo>>> s_methods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

		static List<KeyCode> s_pressed = new List<KeyCode>();
		internal static HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_keysPrev = new HashSet<KeyCode>();
		internal static bool s_mouse, s_mousePrev;
		internal static Vector3 s_mousePos, s_mouseDelta;

		public static void PressKey(KeyCode k) { s_pressed.Add(k); }

		// Runs the action in the next frame, just before Update (where NGUI's UICamera delivers taps).
		public static void Post(Action action) { s_posted.Add(action); }
		static List<Action> s_posted = new List<Action>();

		public static List<GameObject> SceneObjects()
		{
			return s_objects.FindAll(delegate (GameObject go) { return !go.m_destroyed && !IsAsset(go); });
		}

		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_asset = true;
			return go;
		}

		// ---- frame ----

		public static void Step(float dt)
		{
			s_inFrame = true;
			try
			{
				Time.Advance(dt);
				s_keysPrev = s_keys;
				s_keys = new HashSet<KeyCode>(s_pressed);
				s_pressed.Clear();
				s_mousePrev = s_mouse;
				s_mouse = MouseButton;
				s_mouseDelta = MousePosition - s_mousePos;
				s_mousePos = MousePosition;

				foreach (MonoBehaviour b in s_behaviours.ToArray())
				{
					if (b.m_started || !b.m_awoken || !Running(b)) continue;
					b.m_started = true;
					IEnumerator routine = Send(b, "Start", null, false) as IEnumerator;
					if (routine != null && Running(b)) b.StartCoroutine(routine);
				}
				MonoBehaviour[] started = s_behaviours.FindAll(delegate (MonoBehaviour b) { return b.m_started; }).ToArray();
				// FixedUpdate is sent once per Step, whatever dt is, and always before Update.
				// Unity runs it on its fixed timestep, so a Unity frame can have no FixedUpdate or
				// several.
				SendEach(started, "FixedUpdate");
				Action[] posted = s_posted.ToArray();
				s_posted.Clear();
				foreach (Action a in posted)
				{
					try { a(); }
					catch (Exception e) { Output("error: " + e.Message); }
				}
				SendEach(started, "Update");
				RunInvokes();
				RunCoroutines();
				SendEach(started, "LateUpdate");
				// Contact messages come here after LateUpdate and need no Rigidbody on either
				// collider. In Unity they come from the physics step before Update, and only when
				// one of the pair has a Rigidbody.
				Contacts();
				foreach (KeyValuePair<float, Object> d in s_timedDestroys.ToArray())
				{
					if (Time.time < d.Key) continue;
					s_timedDestroys.Remove(d);
					DestroyNow(d.Value);
				}
				while (s_destroyQueue.Count > 0)
				{
					Object[] queue = s_destroyQueue.ToArray();
					s_destroyQueue.Clear();
					foreach (Object o in queue) DestroyNow(o);
				}
				Cleanup();
			}
			finally { s_inFrame = false; }
			if (s_pendingLoad != null) LoadScene(s_pendingLoad);
		}

		static void SendEach(MonoBehaviour[] list, string message)
		{
			foreach (MonoBehaviour b in list)
				if (Running(b)) Send(b, message, null, false);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in s_invokes.ToArray())
			{
				if (!s_invokes.Contains(i) || Time.time < i.time) continue;
				if (i.target == null) { s_invokes.Remove(i); continue; }
				if (i.repeat > 0f) i.time += i.repeat;
				else s_invokes.Remove(i);
				MethodInfo m = FindMethod(i.target.GetType(), i.method, 0);
				if (m == null) Output("error: Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, m, null);
			}
		}

		// Each coroutine steps at most once a frame; one waiting for a coroutine that ends in this pass resumes in it too.
		static void RunCoroutines()
		{
			HashSet<Coroutine> ran = new HashSet<Coroutine>();
			bool progressed = true;
			while (progressed)
			{
				progressed = false;
				foreach (Coroutine c in s_coroutines.ToArray())
				{
					if (c.m_done || ran.Contains(c) || !c.Ready()) continue;
					ran.Add(c);
					c.Run();
					progressed = true;
				}
			}
		}

		// Colliders that start to overlap this frame: OnTriggerEnter if either is a trigger, else OnCollisionEnter.
		static void Contacts()
		{
			List<Collider> all = LiveColliders();
			Bounds[] boxes = new Bounds[all.Count];
			for (int i = 0; i < all.Count; i++) boxes[i] = all[i].bounds;
			HashSet<long> touching = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].gameObject == all[j].gameObject || !boxes[i].Intersects(boxes[j])) continue;
					int a = all[i].GetInstanceID(), b = all[j].GetInstanceID();
					long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
					touching.Add(key);
					if (!s_touching.Contains(key)) entered.Add(new Collider[] { all[i], all[j] });
				}
			}
			// Only the start of a contact is tracked, so no OnTriggerStay, OnTriggerExit,
			// OnCollisionStay or OnCollisionExit is ever sent, unlike Unity, which sends all of
			// these.
			s_touching = touching;
			foreach (Collider[] pair in entered)
			{
				for (int k = 0; k < 2; k++)
				{
					Collider self = pair[k], other = pair[1 - k];
					if (self.m_destroyed || other.m_destroyed) continue;
					if (self.isTrigger || other.isTrigger) SendToAll(self.gameObject, "OnTriggerEnter", other);
					else
					{
						// Only collider is filled in; relativeVelocity stays zero, whereas Unity
						// sets it from the relative motion of the two bodies.
						Collision col = new Collision();
						col.collider = other;
						SendToAll(self.gameObject, "OnCollisionEnter", col);
					}
				}
			}
		}

		internal static List<Collider> LiveColliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in s_objects)
			{
				if (!IsLive(go)) continue;
				foreach (Component c in go.m_components)
					if (c is Collider && ((Collider)c).enabled) found.Add((Collider)c);
			}
			return found;
		}

		// ---- scenes ----

		internal static void RequestLoad(string name)
		{
			// Inside a frame or a scene set-up, the load waits for the end of the (next) frame, as in Unity.
			if (s_inFrame || s_loadDepth > 0 || s_waking) s_pendingLoad = name;
			else LoadScene(name);
		}

		public static void LoadScene(string name)
		{
			s_pendingLoad = null;
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_asset && !go.m_keep) DestroyNow(go);
			Cleanup();
			LoadedScene = name;
			BeginLoad();
			try { if (SceneLoader != null) SceneLoader(name); }
			finally { EndLoad(); }
		}

		public static void BeginLoad() { s_loadDepth++; }

		public static void EndLoad()
		{
			if (--s_loadDepth > 0) return;
			s_loadDepth = 0;
			s_waking = true;
			try
			{
				while (s_loadQueue.Count > 0)
				{
					MonoBehaviour[] queue = s_loadQueue.ToArray();
					s_loadQueue.Clear();
					foreach (MonoBehaviour b in queue) Wake(b);
				}
			}
			finally { s_waking = false; }
		}

		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			s_objects.Clear();
			s_behaviours.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_destroyQueue.Clear();
			s_timedDestroys.Clear();
			s_loadQueue.Clear();
			s_touching.Clear();
			s_loadDepth = 0;
			s_pendingLoad = null;
			s_inFrame = s_waking = false;
			LoadedScene = "";
			LastURL = null;
			QuitRequested = false;
			MousePosition = Vector3.zero;
			MouseButton = false;
			s_pressed.Clear();
			s_posted.Clear();
			s_keys.Clear();
			s_keysPrev.Clear();
			s_mouse = s_mousePrev = false;
			s_mousePos = s_mouseDelta = Vector3.zero;
			Time.Reset();
			PlayerPrefs.Load();
			Social.Reset();
		}

		// ---- lifecycle ----

		internal static bool IsAsset(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null && o is Component) go = ((Component)o).gameObject;
			return go != null && go.transform.root.gameObject.m_asset;
		}

		internal static bool IsLive(GameObject go)
		{
			return !go.m_destroyed && go.activeInHierarchy && !IsAsset(go);
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.m_destroyed && b.m_enabled && IsLive(b.gameObject);
		}

		// A component just added: Awake (and OnEnable) now, after the scene load, or at the object's first activation.
		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || IsAsset(b)) return;
			if (s_loadDepth > 0) s_loadQueue.Add(b);
			else Wake(b);
		}

		// A cloned tree just placed in the scene.
		internal static void Created(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
				foreach (Component c in t.gameObject.m_components.ToArray())
					Added(c);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.m_destroyed || !IsLive(b.gameObject)) return;
			if (!b.m_awoken)
			{
				b.m_awoken = true;
				Send(b, "Awake", null, false);
			}
			if (b.m_enabled && !b.m_onEnabled && !b.m_destroyed && IsLive(b.gameObject))
			{
				b.m_onEnabled = true;
				Send(b, "OnEnable", null, false);
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.m_onEnabled)
			{
				b.m_onEnabled = false;
				Send(b, "OnDisable", null, false);
			}
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (!b.m_awoken || !IsLive(b.gameObject)) return;
			if (b.m_enabled) Wake(b);
			else Sleep(b);
		}

		// Runs a change of active state or parent, then sends OnEnable/OnDisable (and a first Awake) where activeInHierarchy changed.
		internal static void ChangeHierarchy(GameObject top, Action change)
		{
			Transform[] tree = top.GetComponentsInChildren<Transform>(true);
			bool[] before = new bool[tree.Length];
			for (int i = 0; i < tree.Length; i++) before[i] = IsLive(tree[i].gameObject);
			change();
			for (int i = 0; i < tree.Length; i++)
			{
				GameObject go = tree[i].gameObject;
				bool after = IsLive(go);
				if (after == before[i]) continue;
				foreach (Component c in go.m_components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) continue;
					if (!after)
					{
						Sleep(b);
						b.StopAllCoroutines();
					}
					else if (s_loadDepth > 0) s_loadQueue.Add(b);
					else Wake(b);
				}
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.m_destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (IsLive(go)) ChangeHierarchy(go, delegate { go.m_active = false; });
				Transform[] tree = go.GetComponentsInChildren<Transform>(true);
				foreach (Transform t in tree)
					foreach (Component c in t.gameObject.m_components.ToArray())
						DestroyComponent(c);
				foreach (Transform t in tree) t.gameObject.m_destroyed = true;
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				return;
			}
			Component comp = o as Component;
			if (comp == null) { o.m_destroyed = true; return; }
			if (comp is Transform) { Output("error: Can't destroy Transform component of '" + comp.name + "'."); return; }
			DestroyComponent(comp);
			comp.gameObject.m_components.Remove(comp);
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Sleep(b);
				b.StopAllCoroutines();
				if (b.m_awoken) Send(b, "OnDestroy", null, false);
			}
			c.m_destroyed = true;
		}

		static void Cleanup()
		{
			s_objects.RemoveAll(delegate (GameObject go) { return go.m_destroyed; });
			s_behaviours.RemoveAll(delegate (MonoBehaviour b) { return b.m_destroyed; });
			s_invokes.RemoveAll(delegate (Invocation i) { return i.target.m_destroyed; });
		}

		// ---- messages ----

		// Methods by name on the script's class and its bases (private ones included), as Unity finds messages.
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			Dictionary<string, List<MethodInfo>> byName;
			if (!s_methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, List<MethodInfo>>();
				for (Type k = type; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				{
					foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
						List<MethodInfo> list;
						if (!byName.TryGetValue(m.Name, out list)) byName[m.Name] = list = new List<MethodInfo>();
						list.Add(m);
					}
				}
				s_methods[type] = byName;
			}
			List<MethodInfo> found;
			if (!byName.TryGetValue(name, out found)) return null;
			foreach (MethodInfo m in found)
				if (m.GetParameters().Length == argc) return m;
			return found[0];
		}

		internal static object Call(MonoBehaviour target, MethodInfo m, object arg)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { Report(target, m.Name, e.InnerException); }
			catch (ArgumentException e) { Report(target, m.Name, e); }
			return null;
		}

		static object Send(MonoBehaviour b, string message, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(b.GetType(), message, hasArg ? 1 : 0);
			return m == null ? null : Call(b, m, arg);
		}

		// Every script of the object, enabled or not; true when one had the method.
		internal static bool SendToAll(GameObject go, string message, object arg)
		{
			bool any = false;
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), message, 1);
				if (m == null) continue;
				any = true;
				Call(b, m, arg);
			}
			return any;
		}

		// An exception in a script is printed and the frame goes on, as Unity logs it and continues.
		internal static void Report(MonoBehaviour target, string method, Exception e)
		{
			Output("error: " + target.GetType().Name + "." + method + ": " + e.Message);
		}

		internal static string RoutineName(IEnumerator e)
		{
			string n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}
	}
}
