// Stand-in for Unity's Component, Behaviour and MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		public bool CompareTag(string t) { return m_gameObject.tag == t; }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return m_gameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { m_gameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { m_gameObject.BroadcastMessage(methodName, value); }

		// Unity 4 shortcut properties.
		public Collider collider { get { return m_gameObject.collider; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Animation animation { get { return m_gameObject.animation; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public GUIText guiText { get { return m_gameObject.guiText; } }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		// OnEnable/OnDisable follow when it changes on an active object.
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null) EngineHost.EnabledChanged(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_onEnabled;
		internal List<Coroutine> m_coroutines = new List<Coroutine>();

		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineHost.s_invokes.Add(new EngineHost.Invocation(this, methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.s_invokes.Add(new EngineHost.Invocation(this, methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { EngineHost.s_invokes.RemoveAll(delegate (EngineHost.Invocation i) { return i.target == this; }); }
		public void CancelInvoke(string methodName) { EngineHost.s_invokes.RemoveAll(delegate (EngineHost.Invocation i) { return i.target == this && i.method == methodName; }); }
		public bool IsInvoking() { return EngineHost.s_invokes.Exists(delegate (EngineHost.Invocation i) { return i.target == this; }); }
		public bool IsInvoking(string methodName) { return EngineHost.s_invokes.Exists(delegate (EngineHost.Invocation i) { return i.target == this && i.method == methodName; }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				EngineHost.Output("error: Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)EngineHost.Call(this, m, value);
			return routine == null ? null : Begin(routine, methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (!EngineHost.IsLive(gameObject))
			{
				EngineHost.Output("error: Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine, methodName);
			m_coroutines.Add(c);
			EngineHost.s_coroutines.Add(c);
			c.Run();
			return c;
		}

		// Stops only the coroutines started by this name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_coroutines.ToArray())
				if (c.m_name == methodName) c.Stop();
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_coroutines.ToArray())
				if (c.m_stack.Count > 0 && c.m_stack.ToArray()[c.m_stack.Count - 1] == routine) c.Stop();
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray()) c.Stop();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Always done here, with progress 1, since nothing loads; a real Unity operation reports
		/// done only once its work has finished.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public bool allowSceneActivation = true;
		public int priority;
	}

	// A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal string m_name;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal int m_frame;
		internal float m_until;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_owner = owner;
			m_name = name;
			m_stack.Push(routine);
		}

		internal bool Ready()
		{
			// Every yield waits at least until a later frame, so null, WaitForFixedUpdate,
			// WaitForEndOfFrame and any other object all resume on the next frame; unlike Unity,
			// WaitForEndOfFrame here does not resume at the end of the frame it was yielded in.
			if (Time.frameCount <= m_frame) return false;
			if (m_wait is WaitForSeconds) return Time.time >= m_until;
			if (m_wait is Coroutine) return ((Coroutine)m_wait).m_done;
			return true;
		}

		internal void Run()
		{
			while (!m_done)
			{
				if (m_stack.Count == 0) { Stop(); return; }
				IEnumerator e = m_stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					EngineHost.Report(m_owner, EngineHost.RoutineName(e), ex);
					Stop();
					return;
				}
				if (m_done) return;
				if (!more) { m_stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { m_stack.Push((IEnumerator)y); continue; }
				m_wait = y;
				m_frame = Time.frameCount;
				if (y is WaitForSeconds) m_until = Time.time + ((WaitForSeconds)y).m_seconds;
				return;
			}
		}

		internal void Stop()
		{
			if (m_done) return;
			m_done = true;
			m_owner.m_coroutines.Remove(this);
			EngineHost.s_coroutines.Remove(this);
		}
	}
}
