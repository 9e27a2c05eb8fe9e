/*
 * Shows an embedded web page in a WebViewObject and activates a backing plane alongside it. The
 * page is sized either from screen percentages or from fixed margins. Messages the page sends back
 * are logged, and the one-argument version also shows them on a status text. On macOS, iOS and the
 * desktop web players, the percentage version injects script that defines a Unity.call bridge and
 * reports page clicks through it.
 */
using UnityEngine;

public class SampleWebView : MonoBehaviour
{
	/// <summary>
	/// Url is loaded only by the web-player branch of the percentage WebViewShow.
	/// </summary>
	public string Url;
	public string SameDomainUrl;
	
	public GUIText status;
	WebViewObject webViewObject;


	public GameObject WebViewPlane;




	void Start()
	{
	}




	/// <summary>
	/// left, top, right and bottom are percentages of the screen turned into pixel margins, e.g.
	/// top 10 on a 1080-pixel-high screen gives a 108-pixel top margin.
	/// </summary>
	public void WebViewShow(string URL ,float left, float top, float right, float bottom)
	{
		float Left = Screen.width * (left*0.01f);
		float Top = Screen.height *(top*0.01f);
		float Right = Screen.width * (right*0.01f);
		float Bottom = Screen.height *(bottom*0.01f);



		// An earlier call's web view is destroyed first, so only one exists.
		if (webViewObject != null)
			Destroy(webViewObject.gameObject);
		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		// The callback runs when the page calls back through the bridge; here it only logs the
		// message.
		webViewObject.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));

		});
		WebViewPlane.SetActive(true);
		
		webViewObject.SetMargins((int)Left, (int)Top, (int)Right, (int)Bottom);
		webViewObject.SetVisibility(true);

		webViewObject.LoadURL(URL);
		
		
		
		// Only these platforms get the JavaScript bridge; others load the page without it.
		switch (Application.platform) {
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.IPhonePlayer:
		{
			webViewObject.LoadURL(URL);
			// On macOS and iOS the bridge sends a message by briefly adding an iframe whose
			// address starts with unity:.
			webViewObject.EvaluateJS(
				@"window.addEventListener('load', function() {"+
				"\twindow.Unity = {" +
				"\t\tcall:function(msg) {" +
				"\t\t\tvar iframe = document.createElement('IFRAME');" +
				"\t\t\tiframe.setAttribute('src', 'unity:' + msg);" +
				"\t\t\tdocument.documentElement.appendChild(iframe);" +
				"\t\t\tiframe.parentNode.removeChild(iframe);" +
				"\t\t\tiframe = null;" +
				"\t\t}" +
				"\t}}, false);");
			webViewObject.EvaluateJS(
				@"window.addEventListener('load', function() {" +
				"\twindow.addEventListener('click', function() {" +
				"\t\tUnity.call('clicked');" +
				"\t}, false);}, false);");
			break;
		}
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:		
		{
			// The web players load the Url field rather than the URL argument, and their bridge
			// forwards messages to the page's unityWebView object.
			webViewObject.LoadURL(Url);
			webViewObject.EvaluateJS(
				"parent.$(function() {" +
				"\twindow.Unity = {" +
				"\t\tcall:function(msg) {" +
				"\t\t\tparent.unityWebView.sendMessage('WebViewObject', msg)" +
				"\t\t}" +
				"\t};" +
				"\tparent.$(window).click(function() {" +
				"\t\twindow.Unity.call('clicked');" +
				"\t});" +
				"});");
			break;
		}
		default:
			break;
		}
	}

	public void WebViewShow(string URL)
	{
		// The top margin is 11% of the screen height, e.g. 118 pixels on a 1080-pixel screen; the
		// other sides are 10 pixels.
		float Top = Screen.height *(11*0.01f);
		
		// Each call creates a new WebViewObject; an earlier call's one is destroyed first.
		if (webViewObject != null)
			Destroy(webViewObject.gameObject);
		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		webViewObject.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
			// Shows each page message in status and plays its animation.
			status.text = msg;
			status.animation.Play();
		});
		WebViewPlane.SetActive(true);
		webViewObject.SetMargins(10, (int)Top, 10, 10);
		webViewObject.SetVisibility(true);
		webViewObject.LoadURL(URL);
	}

	public void WebViewHide()
	{
		// Hides the view but keeps it, so the next WebViewShow destroys it before making a new
		// one.
		webViewObject.SetVisibility (false);
	}


}
