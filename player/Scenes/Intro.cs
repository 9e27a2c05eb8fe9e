// Scene "Intro": sign-in and server login, the title, the demo enemy waves, the daily notice, and the
// persistent objects (singletons, sounds, popups, ranking) kept for the rest of the session.
using UnityEngine;

public static partial class Scenes
{
	static void SetUpIntro()
	{
		GameObject root = null; // scene root: objects sit at the top of the hierarchy
		Camera();
		GameObject mgr = Build.Obj("IntroManager", root);
		IntroManager im = mgr.AddComponent<IntroManager>();

		im.g_Global = GlobalObject(root);
		im.g_BGMSOUND = Build.Obj("BGMSound", root);
		im.g_BGMSOUND.AddComponent<AudioSource>();
		im.g_BGMSOUND.AddComponent<BGM_Sound>();
		im.g_EFFSOUND_01 = Sound<Sound_Effect>("Sound_Effect", root);
		im.g_EFFSOUND_02 = Sound<Sound_Effect_Second>("Sound_Effect_Second", root);
		im.g_EFFSOUND_03 = Sound<Sound_Effect_Third>("Sound_Effect_Third", root);
		im.g_EFFSOUND_04 = Sound<Sound_Effect_Fourth>("Sound_Effect_Fourth", root);
		im.g_EFFSOUND_05 = Sound<Sound_Effect_Fifth>("Sound_Effect_Fifth", root);
		im.g_EFFSOUND_06 = Sound<Sound_Effect_Sixth>("Sound_Effect_Sixth", root);
		im.g_EFFSOUND_07 = Sound<Sound_Effect_Seventh>("Sound_Effect_Seventh", root);
		im.g_EFFSOUND_08 = Sound<Sound_Effect_Eighth>("Sound_Effect_Eighth", root);
		Sound<Sound_Effect_Nine>("Sound_Effect_Nine", im.g_Global);
		im.g_RankManager = RankManagerObject(out im.g_UiRank);

		im.g_Title = Build.Obj("Title", root, false);
		Build.Label("Label_Touch", Build.Button(10, "btn_start", im.g_Title).gameObject, "Touch to start");
		Build.Button(16, "btn_google", im.g_Title);
		im.lbl_TextLog = Build.Label("Label_Log", root, string.Empty);

		im.oEnemy[0] = WalkerPrefab("Enemy_Walker_0");
		im.oEnemy[1] = WalkerPrefab("Enemy_Walker_1");
		SpawnPoints(mgr, im.EResPawn);
		WebView(root);
	}

	static GameObject Sound<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Build.Obj(name, parent);
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		return go;
	}

	/// <summary>The object Intro keeps: the persistent singletons, the shared popup and the loading indicator.</summary>
	static GameObject GlobalObject(GameObject root)
	{
		GameObject g = Build.Obj("Global", root);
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
		info.g_Indigator = Build.Prefab("Indigator");

		PopupManager pm = g.AddComponent<PopupManager>();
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

	/// <summary>A melee enemy: walks along its facing, hurts the player on contact.</summary>
	static GameObject WalkerPrefab(string name)
	{
		GameObject e = Build.Prefab(name);
		BoxCollider box = e.AddComponent<BoxCollider>();
		box.size = new Vector3(0.4f, 1f, 0.4f);
		box.isTrigger = true;
		e.AddComponent<InGameItem>();
		Enemy enemy = e.AddComponent<Enemy>();
		enemy.EnemyType = 1;
		enemy.EnemySpeed = 1f;
		enemy.Damage = 10;
		enemy.EnemyHp = 15;
		GameObject model = Build.Obj("model", e);
		model.AddComponent<Animation>();
		model.AddComponent<C_Animation>();
		return e;
	}

	/// <summary>28 spawn markers around the 8x6 grid, in pairs at the two ends of one lane, facing inward.</summary>
	static void SpawnPoints(GameObject parent, GameObject[] points)
	{
		for (int k = 0; k < 14; k++)
		{
			Vector3 a, b;
			float ya, yb;
			if (k < 8)
			{
				float x = -2f + 0.5f * k;
				a = new Vector3(x, 0f, 2f); ya = 180f;
				b = new Vector3(x, 0f, -2.5f); yb = 0f;
			}
			else
			{
				float z = 1f - 0.5f * (k - 8);
				a = new Vector3(-3f, 0f, z); ya = 90f;
				b = new Vector3(2.5f, 0f, z); yb = 270f;
			}
			points[2 * k] = Marker("ResPawn_" + (2 * k), parent, a, ya);
			points[2 * k + 1] = Marker("ResPawn_" + (2 * k + 1), parent, b, yb);
		}
	}

	static GameObject Marker(string name, GameObject parent, Vector3 pos, float yaw)
	{
		GameObject m = Build.Obj(name, parent);
		m.transform.localPosition = pos;
		m.transform.localEulerAngles = new Vector3(0f, yaw, 0f);
		return m;
	}

	/// <summary>The daily notice: SampleWebView on "WebView" and its panel "WebviewUI".</summary>
	static void WebView(GameObject root)
	{
		GameObject wv = Build.Obj("WebView", root);
		SampleWebView sw = wv.AddComponent<SampleWebView>();
		sw.WebViewPlane = Build.Obj("WebviewUI", root, false);
		TodayNotOpen today = Build.Tappable<TodayNotOpen>("btn_today", sw.WebViewPlane);
		today.g_Check = Build.Obj("check", today.gameObject, false);
		Build.Tappable<WebViewHide>("btn_close", sw.WebViewPlane).Window = sw.WebViewPlane;
	}
}
