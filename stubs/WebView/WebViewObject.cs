// Stand-in for unity-webview's WebViewObject: records the page, margins and visibility of a web view and prints them.
using Callback = System.Action<string>;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Callback callback;

	public string Url;
	public bool Visible;
	public int MarginLeft, MarginTop, MarginRight, MarginBottom;
	public string LastJS;

	public void Init(Callback cb = null)
	{
		callback = cb;
	}

	public void LoadURL(string url)
	{
		Url = url;
		EngineHost.Output("webview: load " + url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		MarginLeft = left;
		MarginTop = top;
		MarginRight = right;
		MarginBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		Visible = v;
		EngineHost.Output("webview: visible " + (v ? "true" : "false"));
	}

	public void EvaluateJS(string js)
	{
		LastJS = js;
		EngineHost.Output("webview: js " + js);
	}

	// The page calls this through the native side; here only a test can.
	public void CallFromJS(string message)
	{
		if (callback != null)
			callback(message);
	}
}
