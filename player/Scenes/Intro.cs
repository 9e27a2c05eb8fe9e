// Scene "Intro": sign-in and server login, the title, the demo enemy waves, the daily notice, and the
// persistent objects (singletons, sounds, popups, ranking) kept for the rest of the session.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each sound object except Sound_Effect_Nine is made at the scene root; the Intro manager
	/// keeps references to eight of them.
	/// </summary>
	static void SetUpIntro()
	{
		Camera();
		GameObject mgr = Build.Obj("IntroManager", null);
		IntroManager im = mgr.AddComponent<IntroManager>();

		// The global object is built first, because Sound_Effect_Nine below is parented under
		// im.g_Global.
		im.g_Global = GlobalObject();
		im.g_BGMSOUND = Build.Obj("BGMSound", null);
		im.g_BGMSOUND.AddComponent<AudioSource>();
		im.g_BGMSOUND.AddComponent<BGM_Sound>();
		im.g_EFFSOUND_01 = Sound<Sound_Effect>("Sound_Effect", null);
		im.g_EFFSOUND_02 = Sound<Sound_Effect_Second>("Sound_Effect_Second", null);
		im.g_EFFSOUND_03 = Sound<Sound_Effect_Third>("Sound_Effect_Third", null);
		im.g_EFFSOUND_04 = Sound<Sound_Effect_Fourth>("Sound_Effect_Fourth", null);
		im.g_EFFSOUND_05 = Sound<Sound_Effect_Fifth>("Sound_Effect_Fifth", null);
		im.g_EFFSOUND_06 = Sound<Sound_Effect_Sixth>("Sound_Effect_Sixth", null);
		im.g_EFFSOUND_07 = Sound<Sound_Effect_Seventh>("Sound_Effect_Seventh", null);
		im.g_EFFSOUND_08 = Sound<Sound_Effect_Eighth>("Sound_Effect_Eighth", null);
		Sound<Sound_Effect_Nine>("Sound_Effect_Nine", im.g_Global);
		// The out parameter fills im.g_UiRank in the same call that returns the rank manager.
		im.g_RankManager = RankManagerObject(out im.g_UiRank);

		// The title starts inactive; its start button (index 10) carries the touch label, and
		// button 16 sits beside it.
		im.g_Title = Build.Obj("Title", null, false);
		Build.Label("Label_Touch", Build.Button(10, "btn_start", im.g_Title).gameObject, "Touch to start");
		Build.Button(16, "btn_google", im.g_Title);
		im.lbl_TextLog = Build.Label("Label_Log", null, string.Empty);

		// The demo waves walk the play grid's lanes until a wall takes them.
		im.oEnemy[0] = PlayEnemy(0, "walker", 15, 10);
		im.oEnemy[1] = PlayEnemy(1, "walker", 15, 10);
		// The 48-slot tile array is made only for this call and kept nowhere afterwards; the
		// respawn data goes into im.EResPawn.
		PlayGrid(new GameObject[48], im.EResPawn);
		WebView();
	}

	static GameObject Sound<T>(string name, GameObject parent) where T : Component
	{
		// A null parent makes the sound object a root object.
		GameObject go = Build.Obj(name, parent);
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		return go;
	}

	/// <summary>The object Intro keeps: the persistent singletons, the shared popup and the loading indicator.</summary>
	static GameObject GlobalObject()
	{
		GameObject g = Build.Obj("Global", null);
		g.AddComponent<UserInfo>();
		g.AddComponent<Cs_Localization>();
		g.AddComponent<WebLink_Account>();
		g.AddComponent<WebLink_Game>();
		g.AddComponent<WebLink_Store>();
		g.AddComponent<AdManager>();
		g.AddComponent<AndroidManager>();
		g.AddComponent<OptionManager>();
		g.AddComponent<AchievementManager>();
		GameInfo_Cs info = g.AddComponent<GameInfo_Cs>();
		// The indicator is built with Build.Prefab, so FillAll also passes over it and then clears
		// the prefab list.
		info.g_Indigator = Build.Prefab("Indigator");

		PopupManager pm = g.AddComponent<PopupManager>();
		// The popup and both panels start inactive; each panel's OK button is given its own panel
		// as g_Window, and only the double panel has a cancel button.
		pm.g_UiPopup = Build.Obj("Popup", g, false);
		pm.g_Panel_Single = Build.Obj("Panel_Single", pm.g_UiPopup, false);
		pm.lbl_Text01 = Build.Label("Label_Text", pm.g_Panel_Single, string.Empty);
		Build.Tappable<Popup_OK>("btn_ok", pm.g_Panel_Single).g_Window = pm.g_Panel_Single;
		pm.g_Panel_Double = Build.Obj("Panel_Double", pm.g_UiPopup, false);
		pm.lbl_Text02 = Build.Label("Label_Text", pm.g_Panel_Double, string.Empty);
		Build.Tappable<Popup_OK>("btn_ok", pm.g_Panel_Double).g_Window = pm.g_Panel_Double;
		Build.Tappable<WindowActiveFalse>("btn_cancel", pm.g_Panel_Double).g_Window = pm.g_Panel_Double;
		return g;
	}

	/// <summary>The daily notice: SampleWebView on "WebView" and its panel "WebviewUI".</summary>
	static void WebView()
	{
		GameObject wv = Build.Obj("WebView", null);
		SampleWebView sw = wv.AddComponent<SampleWebView>();
		// The web view panel starts inactive at the root, and the "today" checkbox's check mark
		// also starts hidden.
		sw.WebViewPlane = Build.Obj("WebviewUI", null, false);
		TodayNotOpen today = Build.Tappable<TodayNotOpen>("btn_today", sw.WebViewPlane);
		today.g_Check = Build.Obj("check", today.gameObject, false);
		Build.Tappable<WebViewHide>("btn_close", sw.WebViewPlane).Window = sw.WebViewPlane;
	}
}
