/*
 * Hides an assigned window on click and tells the SampleWebView on the scene object "WebView" to
 * hide. Start must have run first.
 */
using UnityEngine;

public class WebViewHide : MonoBehaviour {

	public GameObject Window;

	SampleWebView _webView;

	// Use this for initialization
	void Start () {
		_webView = GameObject.Find ("WebView").GetComponent<SampleWebView>();
	}
	
	void OnClick()
	{
		Window.SetActive (false);
		_webView.WebViewHide ();
	}
}
