// Scene "Game_Boss": boss mode. "GameManager_Boss" carries Game_Boss, BossSummonLoad, StageSetting_Boss
// (its own wave tables) and CashCharacterAbility; the shared play pieces come from Play.cs, the bosses and
// their hazards from Bosses.cs. Also the lobby's boss stage selector.
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	static void SetUpGameBoss()
	{
		GameObject cam = Camera();
		GameObject mgr = Build.Obj("GameManager_Boss", null);
		Game_Boss gb = mgr.AddComponent<Game_Boss>();
		mgr.AddComponent<BossSummonLoad>();
		mgr.AddComponent<StageSetting_Boss>();
		mgr.AddComponent<CashCharacterAbility>();
		PlayHelpers(mgr);

		gb.g_Player = CharacterPrefabs();
		PlayGrid(gb.g_TileObject, gb.EResPawn);
		PlayEnemies(gb.oEnemy);
		BossEnemies(gb.oEnemy);
		PlayDangers(gb.oDangerImage);
		PlayTraps(gb.g_Trap);
		PlayMaps(gb.g_Map);
		Build.Obj("fog_scene_change", gb.g_Map[0], false);
		gb.g_Boss = BossPrefabs();

		gb.g_UiContinue = PlayHud();
		PlayPads(out gb.g_OperationPad_LEFT, out gb.g_OperationPad_RIGHT);
		gb.g_UIResult = PlayResult(true);
		gb.g_Tutorial = PlayTutorial("Tutorial_BossUI");
		gb.g_PlayerHitFullImage = PlayFlash("PlayerHitFullImage");
		gb.g_RandomItem = Build.Prefab("RandomItem");
		PlayBox(gb.g_RandomItem, new Vector3(0.3f, 1f, 0.3f), true);
		gb.g_RandomItem.AddComponent<InGameItemPickup>().ItemType = "RANDOM";
		gb.g_EffDisguise = Build.Prefab("Eff_Disguise");
		gb.g_EffDisguise.AddComponent<ActiveFalseTime>().Time = 0.5f;
		gb.g_BossHPHalfEffect = Build.Prefab("Eff_BossHpHalf");
		gb.g_BossSkillEffect = Build.Prefab("Eff_BossSkill");
		gb.g_BossUnbeatableEffect = Build.Prefab("Eff_BossUnbeatable");

		gb._stageUpDir = PlayStageDirect();
		gb._mainCamera = cam.GetComponent<Camera>();
		gb.lbl_StageIndex = Build.Label("Label_BossName", null, string.Empty);
		gb.lbl_GameTimer = Build.Label("Label_Timer", null, string.Empty);
		gb.lbl_StageCount = Build.Label("Label_StageCount", null, string.Empty);
		gb.lbl_MonsterCnt = Build.Label("Label_MonsterCnt", null, string.Empty);
		gb.lbl_EnemySpeed = Build.Label("Label_EnemySpeed", null, string.Empty);
		gb.slider_BossHp = Build.Add<UISlider>("Progress Bar_BossHp", null);
		gb.slider_BossHp_SUB = Build.Add<UISlider>("Progress Bar_BossHp_Sub", null);
		Build.Label("Label_BossHp", gb.slider_BossHp.gameObject, string.Empty);
	}

	/// <summary>The boss-only monsters (Bosses.json "Enemies"): 59 rolling stone, 102 tail attack,
	/// 121 the disguise that shoots along a row or column (Game_Boss.MakeDisguiseMonster).</summary>
	static void BossEnemies(GameObject[] oEnemy)
	{
		foreach (JsonElement e in BossNumbers().GetProperty("Enemies").EnumerateArray())
		{
			int id = e.GetProperty("Id").GetInt32();
			oEnemy[id] = PlayEnemy(id, e.GetProperty("Kind").GetString(), e.GetProperty("EnemyHp").GetInt32(), e.GetProperty("Damage").GetInt32());
		}
		oEnemy[121].GetComponent<Enemy>().EnemyType = 4;
		oEnemy[121].GetComponent<Enemy>().FireMissile.GetComponent<EnemyMissile>().iMissileType = 1;
	}

	/// <summary>Prefab "BossModeSelectUI" (ButtonManager 60 instantiates it in the lobby): BossModeUI with the
	/// three bosses' names, best scores and enter labels, start buttons 61/62/63 and a close button.</summary>
	static GameObject BossSelectPrefab()
	{
		GameObject ui = Build.Prefab("BossModeSelectUI");
		BossModeUI bm = ui.AddComponent<BossModeUI>();
		UILabel[] scores = new UILabel[3];
		UILabel[] enters = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject slot = Build.Obj("Boss_0" + (i + 1), ui);
			Build.Label("Label_Name", slot, Cs_Localization.Instance.GetText(176 + i));
			Build.Label("Label_BestScore", slot, Cs_Localization.Instance.GetText(180));
			scores[i] = Build.Label("Label_Score", slot, "0");
			ButtonManager enter = Build.Button(61 + i, "btn_enter", slot);
			enters[i] = Build.Label("Label_Enter", enter.gameObject, string.Empty);
		}
		bm.lbl_BossScore_01 = scores[0];
		bm.lbl_BossScore_02 = scores[1];
		bm.lbl_BossScore_03 = scores[2];
		bm.lbl_EnterLabel01 = enters[0];
		bm.lbl_EnterLabel02 = enters[1];
		bm.lbl_EnterLabel03 = enters[2];
		Build.Tappable<WindowDestroy>("btn_close", ui).g_Window = ui;
		return ui;
	}
}
