// The lobby's windows and prefabs: shop, options, roulette, free gold, tutorials, ranking.
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Where a screen point of the scene camera (Camera(): at y 10 looking down, 1280x720) meets the plane y 5,
	/// the height of the windows' colliders (above the lobby's objects, so taps hit the window first).</summary>
	static Vector3 ScreenAt(float sx, float sy)
	{
		float h = Mathf.Tan(30f * Mathf.Deg2Rad) * 5f;
		return new Vector3((sx / 640f - 1f) * h * 1280f / 720f, 5f, (sy / 360f - 1f) * h);
	}

	/// <summary>A collider sized w x d (world units) at a screen point.</summary>
	static GameObject Hit(GameObject go, float sx, float sy, float w, float d)
	{
		go.transform.localPosition = ScreenAt(sx, sy);
		go.AddComponent<BoxCollider>().size = new Vector3(w, 0.1f, d);
		return go;
	}

	static string Text(int i)
	{
		return Cs_Localization.Instance.GetText(i);
	}

	static ButtonManager LabelButton(int index, string name, GameObject parent, string text)
	{
		ButtonManager b = Build.Button(index, name, parent);
		Build.Label("Label", b.gameObject, text);
		return b;
	}

	/// <summary>The window's close button: hides it, or destroys it (the clones of prefabs).</summary>
	static void CloseButton(GameObject window, bool destroy)
	{
		if (destroy) Build.Tappable<WindowDestroy>("btn_close", window).g_Window = window;
		else Build.Tappable<WindowActiveFalse>("btn_close", window).g_Window = window;
	}

	// ---- ranking (persistent, built in Intro) ----

	/// <summary>The persistent "RankManager" with its "RankUI" child (local top five and world ranking); built in Intro.
	/// RankUI: tabs 50 (normal) / 51 (boss) and, on the boss tab, 52-54 (boss stages); one RankLst panel per GameID
	/// (0, 99, 98, 97) with its refresh button; the local top five. Its child "RankInputUI" (inactive) holds the
	/// name input and the RankRegister button.</summary>
	static GameObject RankManagerObject(out GameObject rankUi)
	{
		GameObject rm = Build.Obj("RankManager", null);
		RankManager manager = rm.AddComponent<RankManager>();
		rankUi = Build.Obj("RankUI", rm, false);

		GameObject nomalAct = Build.Obj("Nomal_Act", rankUi);
		GameObject bossAct = Build.Obj("Boss_Act", rankUi, false);
		GameObject nomal = RankPanel("Panel_Nomal", rankUi, 0, true);
		GameObject boss1 = RankPanel("Panel_Boss01", rankUi, Game_Boss.m_iGameID_BOSS_01, false);
		GameObject boss2 = RankPanel("Panel_Boss02", rankUi, Game_Boss.m_iGameID_BOSS_02, false);
		GameObject boss3 = RankPanel("Panel_Boss03", rankUi, Game_Boss.m_iGameID_BOSS_03, false);
		RankTab(50, "tab_nomal", rankUi, nomalAct, bossAct, nomal, boss1, boss2, boss3);
		RankTab(51, "tab_boss", rankUi, nomalAct, bossAct, nomal, boss1, boss2, boss3);
		RankTab(52, "tab_boss01", bossAct, nomalAct, bossAct, nomal, boss1, boss2, boss3);
		RankTab(53, "tab_boss02", bossAct, nomalAct, bossAct, nomal, boss1, boss2, boss3);
		RankTab(54, "tab_boss03", bossAct, nomalAct, bossAct, nomal, boss1, boss2, boss3);

		GameObject local = Build.Obj("Panel_Local", rankUi);
		for (int i = 0; i < 5; i++)
		{
			GameObject row = Build.Obj("Local_" + i, local);
			manager.lbl_RankName[i] = Build.Label("Label_Name", row, string.Empty);
			manager.lbl_RankScore[i] = Build.Label("Label_Score", row, string.Empty);
		}
		CloseButton(rankUi, false);

		GameObject input = Build.Obj("RankInputUI", rm, false);
		RankRegister register = Build.Tappable<RankRegister>("btn_register", input);
		register.g_UiRankInput = input;
		register.ipt_RankName = Build.Add<UIInput>("Input_RankName", input);
		return rm;
	}

	static GameObject RankPanel(string name, GameObject parent, int gameId, bool active)
	{
		GameObject panel = Build.Obj(name, parent, active);
		RankLst lst = panel.AddComponent<RankLst>();
		lst.GameID = gameId;
		for (int i = 0; i < lst.lbl_Rank.Length; i++)
		{
			GameObject row = Build.Obj("Row_" + i, panel);
			lst.lbl_Rank[i] = Build.Label("Label_Rank", row, string.Empty);
			lst.lbl_NickName[i] = Build.Label("Label_NickName", row, string.Empty);
			lst.lbl_Score[i] = Build.Label("Label_Score", row, string.Empty);
		}
		GameObject mine = Build.Obj("Row_My", panel);
		lst.lbl_MyRank = Build.Label("Label_Rank", mine, string.Empty);
		lst.lbl_MyNickName = Build.Label("Label_NickName", mine, string.Empty);
		lst.lbl_MyScore = Build.Label("Label_Score", mine, string.Empty);
		Build.Tappable<RankReflash>("btn_refresh", panel)._rankList = lst;
		return panel;
	}

	static void RankTab(int index, string name, GameObject parent, GameObject nomalAct, GameObject bossAct,
		GameObject nomal, GameObject boss1, GameObject boss2, GameObject boss3)
	{
		ButtonManager b = Build.Button(index, name, parent);
		b.g_RankTapNomal_Act = nomalAct;
		b.g_RankTapBoss_Act = bossAct;
		b.g_RankTapNomal_Panel = nomal;
		b.g_RankTapBoss_01_Panel = boss1;
		b.g_RankTapBoss_02_Panel = boss2;
		b.g_RankTapBoss_03_Panel = boss3;
	}

	/// <summary>The persistent RankUI (for ButtonManager 30's g_UiRank in a later scene).</summary>
	static GameObject RankUI()
	{
		return GameObject.Find("RankManager").transform.Find("RankUI").gameObject;
	}

	// ---- shop ----

	/// <summary>"ShopManager" with its inactive "ShopUI" child (tabs, panels, buy buttons 101-104, 201-204, 301-304).
	/// ButtonManager 12/13's g_UiShop is the ShopUI child: ShopWindow().transform.Find("ShopUI").gameObject.</summary>
	static GameObject ShopWindow()
	{
		GameObject shop = Build.Obj("ShopManager", null);
		ShopManager sm = shop.AddComponent<ShopManager>();
		GameObject ui = Build.Obj("ShopUI", shop, false);

		// Tabs, tapped through ShopManager's own raycast (they need no OnClick receiver); each has its "on" mark.
		sm.g_UiGoldTap = Build.Obj("Sprite_On", Hit(Build.Obj("tap_gold", ui), 400f, 600f, 1.5f, 0.6f), false);
		sm.g_UiJewelTap = Build.Obj("Sprite_On", Hit(Build.Obj("tap_cash", ui), 640f, 600f, 1.5f, 0.6f), false);
		sm.g_UiPackageTap = Build.Obj("Sprite_On", Hit(Build.Obj("tap_package", ui), 880f, 600f, 1.5f, 0.6f), false);

		sm.g_UiGoldPanel = Build.Obj("Panel_Gold", ui, false);
		for (int i = 0; i < 4; i++)
			LabelButton(101 + i, "btn_gold_0" + (i + 1), sm.g_UiGoldPanel, Text(15 + i));

		sm.g_UiJewelPanel = Build.Obj("Panel_Cash", ui, false);
		for (int i = 0; i < 4; i++)
		{
			ButtonManager b = LabelButton(201 + i, "btn_cube_0" + (i + 1), sm.g_UiJewelPanel, Text(23 + i));
			Build.Label("Label_Price", b.gameObject, Text(202 + i));
		}

		sm.g_UiPackagePanel = Build.Obj("Panel_Package", ui, false);
		for (int i = 0; i < 4; i++)
		{
			ButtonManager b = LabelButton(301 + i, "btn_package_0" + (i + 1), sm.g_UiPackagePanel, Text(152 + i));
			Build.Label("Label_Detail", b.gameObject, Text(156 + i));
			sm.g_Package_Buy_Chk[i] = Build.Obj("Sprite_Bought", b.gameObject, false);
			Build.Label("Label", sm.g_Package_Buy_Chk[i], Text(206));
		}
		CloseButton(ui, false);
		return shop;
	}

	// ---- options ----

	/// <summary>Prefab "OptionUI" (ButtonManager 3 instantiates it): its own event camera (the clone is moved away
	/// from the lobby), sound and push switches 31-36, Facebook 39, control panel 45, tutorials 65/66, and the
	/// sensitivity slider whose bar "Sprite_ControlBar" is under screen point (640, 300).</summary>
	static GameObject OptionPrefab()
	{
		GameObject p = Build.Prefab("OptionUI");
		OptionUI ui = p.AddComponent<OptionUI>();
		GameObject cam = Build.Obj("Camera", p);
		cam.transform.localPosition = new Vector3(0f, 10f, 0f);
		cam.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		cam.AddComponent<Camera>().depth = 1f;
		cam.AddComponent<UICamera>();
		// The window's backdrop takes the taps that miss its controls, as a modal NGUI window does; its camera
		// then stays UICamera.currentCamera, which OptionManager's slider raycast uses.
		GameObject back = Build.Obj("Sprite_Background", p);
		back.transform.localPosition = new Vector3(0f, 4f, 0f);
		back.AddComponent<BoxCollider>().size = new Vector3(14f, 0.1f, 8f);

		ui.g_Check_BGM = Build.Label("Check_BGM", p, "on").gameObject;
		ui.g_Check_EFFECT = Build.Label("Check_Effect", p, "on").gameObject;
		ui.g_Check_PUSH = Build.Label("Check_Push", p, "on").gameObject;
		LabelButton(31, "btn_bgm_on", p, "BGM On");
		LabelButton(32, "btn_bgm_off", p, "BGM Off");
		LabelButton(33, "btn_effect_on", p, "Effect On");
		LabelButton(34, "btn_effect_off", p, "Effect Off");
		LabelButton(35, "btn_push_on", p, "Push On");
		LabelButton(36, "btn_push_off", p, "Push Off");
		LabelButton(39, "btn_facebook", p, "Facebook");
		LabelButton(45, "btn_operation", p, Text(209)).gameObject.AddComponent<UIButton>();
		LabelButton(65, "btn_tutorial", p, Text(188)).g_UiOriginalTutorial = TutorialPrefab("TutorialUI");
		LabelButton(66, "btn_tutorial_boss", p, Text(189)).g_UiBossTutorial = TutorialPrefab("Tutorial_BossUI");
		ui.lbl_OperaionText = Build.Label("Label_OperationType", p, string.Empty);

		GameObject slider = Build.Obj("Slider", p);
		Hit(Build.Obj("Sprite_ControlBar", slider), 640f, 300f, 4f, 0.4f);
		ui.g_ColtrolScrollButton = Build.Obj("Sprite_ControlButton", slider);
		ui.lbl_ControlPercent = Build.Label("Label_ControlPercent", slider, string.Empty);
		ui.lbl_TextValue = Build.Label("Label_ControlValue", slider, string.Empty);
		// The cover (control types B and C) lies over the bar and takes its taps.
		ui.g_ScrollCover = Hit(Build.Obj("Sprite_ScrollCover", slider, false), 640f, 300f, 4.2f, 0.6f);
		ui.g_ScrollCover.transform.localPosition += new Vector3(0f, 0.5f, 0f);
		CloseButton(p, true);
		return p;
	}

	/// <summary>"OptionControlUI" with its inactive "Camera_Operation" child (ButtonManager 45/46): the three control
	/// types (OperationBTN 1-3 with their check marks, OperationManager texts) and the close button 46.
	/// MainManager's g_UiOperation (the first-run choice) is the same Camera_Operation.</summary>
	static GameObject OptionControlUI()
	{
		GameObject ui = Build.Obj("OptionControlUI", null);
		GameObject panel = Build.Obj("Camera_Operation", ui, false);
		OperationManager om = panel.AddComponent<OperationManager>();
		Build.Label("Label_Title", panel, Text(209));
		GameObject[] chk = new GameObject[3];
		OperationBTN[] btns = new OperationBTN[3];
		UILabel[] names = new UILabel[3];
		UILabel[] msgs = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			btns[i] = Build.Tappable<OperationBTN>("btn_type_0" + (i + 1), panel);
			btns[i].typeIndex = i + 1;
			btns[i].g_Chk = chk;
			names[i] = Build.Label("Label_Name", btns[i].gameObject, string.Empty);
			msgs[i] = Build.Label("Label_Msg", btns[i].gameObject, string.Empty);
			chk[i] = Mark("Check", btns[i].gameObject, "chosen");
		}
		om.lbl_TypeNameA = names[0]; om.lbl_TypeNameB = names[1]; om.lbl_TypeNameC = names[2];
		om.lbl_TypeMsgA = msgs[0]; om.lbl_TypeMsgB = msgs[1]; om.lbl_TypeMsgC = msgs[2];
		Build.Button(46, "btn_close", panel).g_Window = panel;
		return ui;
	}

	// ---- roulette, free gold, tutorials ----

	/// <summary>Prefab "RouletteUI" (ButtonManager 4): RouletteManager with the default and jackpot wheels, their start
	/// buttons (RouletteStartBTN types 1 and 2), the spin labels and the jackpot count marks; the inspector numbers
	/// come from src/Data/Roulette.json.</summary>
	static GameObject RoulettePrefab()
	{
		GameObject p = Build.Prefab("RouletteUI");
		RouletteManager rm = p.AddComponent<RouletteManager>();
		JsonElement numbers = Build.Data("Roulette.json");
		rm.fRotTime = numbers.GetProperty("fRotTime").GetSingle();
		rm.fBreakForce = numbers.GetProperty("fBreakForce").GetSingle();
		rm.g_Panel_RoulettDefault = Build.Obj("Panel_Default", p);
		rm.g_Roulette_Default = Build.Obj("Roulette_Default", rm.g_Panel_RoulettDefault);
		rm.g_StartBTN_Default = RouletteStart("btn_roulette_start", rm.g_Panel_RoulettDefault, rm, 1);
		rm.g_Panel_RoulettBigpot = Build.Obj("Panel_Bigpot", p, false);
		rm.g_Roulette_Bigpot = Build.Obj("Roulette_Bigpot", rm.g_Panel_RoulettBigpot);
		rm.g_StartBTN_Bigpot = RouletteStart("btn_roulette_bigpot", rm.g_Panel_RoulettBigpot, rm, 2);
		rm.g_BigpotEffect = Build.Obj("Effect_Bigpot", rm.g_Panel_RoulettBigpot, false);
		for (int i = 0; i < rm.g_BigpotCountImg.Length; i++)
			rm.g_BigpotCountImg[i] = Build.Obj("Bigpot_" + i, p, false);
		rm.lbl_IsFlagLoginPlay = Build.Label("Label_LoginPlay", p, string.Empty);
		rm.lbl_IsFlagGamePlay = Build.Label("Label_GamePlay", p, string.Empty);
		rm.lbl_TempInfo = Build.Label("Label_Info", p, string.Empty);
		CloseButton(p, true);
		return p;
	}

	static GameObject RouletteStart(string name, GameObject parent, RouletteManager rm, int type)
	{
		RouletteStartBTN b = Build.Tappable<RouletteStartBTN>(name, parent);
		b._rouletteManager = rm;
		b.iRouletteType = type;
		b.gameObject.AddComponent<UIButton>();
		return b.gameObject;
	}

	/// <summary>Inactive window "FreeUI" (ButtonManager 99 opens it; 100 shows an ad).</summary>
	static GameObject FreeWindow()
	{
		GameObject ui = Build.Obj("FreeUI", null, false);
		Build.Label("Label_Title", ui, Text(237));
		LabelButton(100, "btn_free_gold", ui, Text(238));
		CloseButton(ui, false);
		return ui;
	}

	/// <summary>Prefabs "TutorialUI" / "Tutorial_BossUI".</summary>
	static GameObject TutorialPrefab(string name)
	{
		GameObject p = Build.Prefab(name);
		Build.Label("Label_Title", p, Text(name == "TutorialUI" ? 188 : 189));
		CloseButton(p, true);
		return p;
	}
}
