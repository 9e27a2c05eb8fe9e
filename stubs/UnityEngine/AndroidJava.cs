// Stand-in for Unity's Android JNI bridge: no Java here, each call only prints what was asked.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string m_className;
		public AndroidJavaObject(string className, params object[] args) { m_className = className; EngineHost.Output("android: new " + className); }
		public void Call(string methodName, params object[] args) { EngineHost.Output("android: " + m_className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		/// <summary>
		/// Every call only prints here and returns default(T); Unity's calls run the Java method
		/// and return its result.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
		public T Get<T>(string fieldName)
		{
			EngineHost.Output("android: " + m_className + "." + fieldName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
		}
		public T GetStatic<T>(string fieldName) { return Get<T>(fieldName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
