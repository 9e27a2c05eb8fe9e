// Pieces shared by the two play scenes, "Game" and "Game_Boss" (their builders call these; the signatures stay as they are):
//   PlayGrid(tiles, spawns)      g_TileObject[48] (row-major from the top-left cell, as Game's trap tables count),
//                                EResPawn[28] (0-11 the two ends of the 6 rows, 12-27 the two ends of the 8 columns,
//                                facing inward; pairs 2k/2k+1 share a lane) and four walls tagged "Wall" beyond them
//   PlayMaps(maps)               g_Map[n]: "Map_0N" each with child "bg01_forest"; only the first is active
//   PlayEnemies(oEnemy)          every id of Data/Enemies.json; PlayEnemy(id, kind, hp, damage) makes one
//                                (kind: walker, ranged, column, disguise, goblin), dropping PlayItems' items
//   PlayDangers(images)          oDangerImage[3]: 0 walker, 1 ranged, 2 column warning, each hiding itself after 1 s
//   PlayTraps(traps)             g_Trap[4] and g_Trap[9]
//   PlayHelpers(manager)         inactive children "Helper_Archer" / "Helper_Wizard" (Helper) of the manager
//   PlayHud()                    "Progress Bar_Heart01" (Heart, Label_Hp), "EnemySelect", "Label_Monster",
//                                "btn_pause" (22) with its pause window (23 "Button_Continue", 24 "btn_back");
//                                returns g_UiContinue ("Panel_Continue": 40 btn_confirm, 41 GameObject/btn_cancel)
//   PlayPads(out left, out right) g_OperationPad_LEFT/RIGHT, inactive, arrows "btn_up/down/left/right" (PadButton)
//   PlayResult(boss)             g_UIResult: prefab "ResultUI" or "Boss_ResultUI" (ResultManager,
//                                Camera/Anchor_center/Panel_popup/btn_confirm = 21)
//   PlayStageDirect()            StageUpDirect on "StageDirect" ("Start_Direct" READY, "StageUp_Direct" with "Label_StageUp")
//   PlayTutorial(name)           g_Tutorial prefab with a close button
//   PlayFlash(name)              an inactive scene object that hides itself 0.3 s after it shows (g_PlayerHitFullImage)
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	static readonly float[] PlayX = { -2.0f, -1.5f, -1.0f, -0.5f, 0.0f, 0.5f, 1.0f, 1.5f };
	static readonly float[] PlayZ = { 1.0f, 0.5f, 0.0f, -0.5f, -1.0f, -1.5f };

	static void PlayGrid(GameObject[] tiles, GameObject[] spawns)
	{
		GameObject tileRoot = Build.Obj("Tiles", null);
		for (int i = 0; i < 48; i++)
		{
			tiles[i] = Build.Obj("Tile_" + i.ToString("00"), tileRoot);
			tiles[i].transform.localPosition = new Vector3(PlayX[i % 8], 0f, PlayZ[i / 8]);
		}
		GameObject spawnRoot = Build.Obj("ResPawn", null);
		for (int r = 0; r < 6; r++)
		{
			spawns[2 * r] = Marker("ResPawn_" + (2 * r), spawnRoot, new Vector3(-2.5f, 0f, PlayZ[r]), 90f);
			spawns[2 * r + 1] = Marker("ResPawn_" + (2 * r + 1), spawnRoot, new Vector3(2.0f, 0f, PlayZ[r]), 270f);
		}
		for (int c = 0; c < 8; c++)
		{
			spawns[12 + 2 * c] = Marker("ResPawn_" + (12 + 2 * c), spawnRoot, new Vector3(PlayX[c], 0f, 1.5f), 180f);
			spawns[13 + 2 * c] = Marker("ResPawn_" + (13 + 2 * c), spawnRoot, new Vector3(PlayX[c], 0f, -2.0f), 0f);
		}
		PlayWall("Wall_Left", new Vector3(-3.25f, 0f, -0.25f), new Vector3(0.5f, 1f, 8f));
		PlayWall("Wall_Right", new Vector3(2.75f, 0f, -0.25f), new Vector3(0.5f, 1f, 8f));
		PlayWall("Wall_Top", new Vector3(-0.25f, 0f, 2.25f), new Vector3(8f, 1f, 0.5f));
		PlayWall("Wall_Bottom", new Vector3(-0.25f, 0f, -2.75f), new Vector3(8f, 1f, 0.5f));
	}

	static GameObject Marker(string name, GameObject parent, Vector3 pos, float yaw)
	{
		GameObject m = Build.Obj(name, parent);
		m.transform.localPosition = pos;
		m.transform.localEulerAngles = new Vector3(0f, yaw, 0f);
		return m;
	}

	static void PlayWall(string name, Vector3 pos, Vector3 size)
	{
		GameObject w = Build.Obj(name, null);
		w.tag = "Wall";
		w.transform.localPosition = pos;
		PlayBox(w, size, true);
	}

	static void PlayMaps(GameObject[] maps)
	{
		for (int i = 0; i < maps.Length; i++)
		{
			maps[i] = Build.Obj("Map_" + (i + 1).ToString("00"), null, i == 0);
			Build.Obj("bg01_forest", maps[i], i == 0);
		}
	}

	static BoxCollider PlayBox(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static void PlayModel(GameObject parent)
	{
		GameObject model = Build.Obj("model", parent);
		model.AddComponent<Animation>();
		model.AddComponent<C_Animation>();
	}

	/// <summary>Dropped items for InGameItem: gold, HP up, damage up.</summary>
	static GameObject[] PlayItems()
	{
		string[] kinds = { "GOLD", "HP_UP", "DAMAGE_UP" };
		string[] names = { "Item_Gold", "Item_HpUp", "Item_DamageUp" };
		GameObject[] items = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			items[i] = Build.Prefab(names[i]);
			PlayBox(items[i], new Vector3(0.3f, 1f, 0.3f), true);
			items[i].AddComponent<InGameItemPickup>().ItemType = kinds[i];
		}
		return items;
	}

	static void PlayEnemies(GameObject[] oEnemy)
	{
		GameObject[] items = PlayItems();
		foreach (JsonElement e in Build.Data("Enemies.json").EnumerateArray())
		{
			int id = e.GetProperty("Id").GetInt32();
			oEnemy[id] = PlayEnemy(id, e.GetProperty("Kind").GetString(), e.GetProperty("EnemyHp").GetInt32(), e.GetProperty("Damage").GetInt32());
			InGameItem drop = oEnemy[id].GetComponent<InGameItem>();
			if (drop == null) continue;
			drop.g_Gold = items[0];
			drop.g_ItemHp_Up = items[1];
			drop.g_ItemDamageUp = items[2];
		}
	}

	/// <summary>One enemy prefab "Enemy_ID": walker (walks its lane), ranged (rises, shoots along its lane),
	/// column (rises, raises a line of columns), disguise (the mage that turns the player into a sheep), goblin.</summary>
	static GameObject PlayEnemy(int id, string kind, int hp, int damage)
	{
		GameObject e = Build.Prefab("Enemy_" + id);
		PlayModel(e);
		if (kind == "disguise")
		{
			PlayBox(e, new Vector3(0.4f, 1f, 0.4f), true);
			DisguiseMonster dm = e.AddComponent<DisguiseMonster>();
			dm.g_DisguiseMissile = Build.Prefab("DisguiseMissile");
			PlayBox(dm.g_DisguiseMissile, new Vector3(0.2f, 1f, 0.2f), true);
			dm.g_DisguiseMissile.AddComponent<DisguiseMissile>();
			return e;
		}
		e.tag = "ENEMY";
		PlayBox(e, new Vector3(0.4f, 1f, 0.4f), true);
		e.AddComponent<InGameItem>();
		Enemy enemy = e.AddComponent<Enemy>();
		enemy.EnemyHp = hp;
		enemy.Damage = damage;
		enemy.EnemyType = 1;
		enemy.EnemySpeed = 1f;
		if (kind == "ranged")
		{
			enemy.EnemyType = 2;
			enemy.FireMissile = Build.Prefab("EnemyMissile_" + id);
			PlayBox(enemy.FireMissile, new Vector3(0.2f, 1f, 0.2f), true);
			EnemyMissile m = enemy.FireMissile.AddComponent<EnemyMissile>();
			m.fMissileSpeed = 3f;
			m.NoMaster_EnemyDamage = damage;
		}
		else if (kind == "column")
		{
			enemy.EnemyType = 3;
			enemy.FireMissile_Column = PlayColumns("Column_" + id, damage);
		}
		return e;
	}

	/// <summary>A column line from the caster's lane end inward (ColumnLine) with the enemy's damage.</summary>
	static GameObject PlayColumns(string name, int damage)
	{
		ColumnManager cm = ColumnLine(name, 8f, 1f);
		cm.iColumnDamage = damage;
		return cm.gameObject;
	}

	static void PlayDangers(GameObject[] images)
	{
		string[] names = { "Danger_Walker", "Danger_Range", "Danger_Column" };
		for (int i = 0; i < 3; i++)
		{
			images[i] = Build.Prefab(names[i]);
			images[i].AddComponent<ActiveFalseTime>().Time = 1f;
		}
	}

	/// <summary>g_Trap[4] covers its tile and the ones right and above; g_Trap[9] the 3x3 around its tile.</summary>
	static void PlayTraps(GameObject[] traps)
	{
		traps[4] = Build.Prefab("Trap_4");
		PlayBox(traps[4], new Vector3(0.9f, 1f, 0.9f), true).center = new Vector3(0.25f, 0f, 0.25f);
		traps[9] = Build.Prefab("Trap_9");
		PlayBox(traps[9], new Vector3(1.4f, 1f, 1.4f), true);
		foreach (int i in new int[] { 4, 9 })
		{
			traps[i].AddComponent<Trap>().Damage = 50;
			traps[i].AddComponent<ActiveFalseTime>().Time = 1.5f;
		}
	}

	static void PlayHelpers(GameObject manager)
	{
		foreach (string name in new string[] { "Helper_Archer", "Helper_Wizard" })
		{
			GameObject h = Build.Obj(name, manager, false);
			h.transform.localPosition = new Vector3(name == "Helper_Archer" ? -2.5f : 2.0f, 0f, -2.0f);
			Helper helper = h.AddComponent<Helper>();
			helper.fAttackSpeed = 1.5f;
			helper.g_MissileTarget = Build.Obj("missile_target", h);
			helper.g_HelperMissile = Build.Prefab(name + "_Missile");
			PlayBox(helper.g_HelperMissile, new Vector3(0.2f, 1f, 0.2f), true);
			HelperMissile hm = helper.g_HelperMissile.AddComponent<HelperMissile>();
			hm.BulletSpeed = 6f;
			hm.fHelperDamage = 30;
		}
	}

	/// <summary>The in-play interface; returns g_UiContinue.</summary>
	static GameObject PlayHud()
	{
		GameObject heart = Build.Obj("Progress Bar_Heart01", null);
		heart.AddComponent<UISlider>();
		heart.AddComponent<Heart>();
		Build.Label("Label_Hp", heart, string.Empty);
		Build.Obj("EnemySelect", null);
		Build.Label("Label_Monster", null, string.Empty);

		GameObject cont = Build.Obj("Panel_Continue", null, false);
		Build.Label("Label_Continue", cont, Cs_Localization.Instance.GetText(135));
		GameObject row = Build.Obj("GameObject", cont);
		Build.Button(40, "btn_confirm", row).g_UiContinue = cont;
		Build.Button(41, "btn_cancel", row).g_UiContinue = cont;

		GameObject pause = Build.Obj("PauseUI", null, false);
		ButtonManager pauseButton = Build.Button(22, "btn_pause", null);
		pauseButton.g_Pause = pause;
		pauseButton.g_UiContinue = cont;
		pauseButton.transform.localPosition = new Vector3(5f, 0f, 3f);
		ButtonManager resume = Build.Button(23, "Button_Continue", pause);
		resume.g_Pause = pause;
		Build.Label("Label", resume.gameObject, Cs_Localization.Instance.GetText(137));
		Build.Button(24, "btn_back", pause);
		return cont;
	}

	/// <summary>The two pads; Game/Game_Boss.Start shows the one the control option picks.</summary>
	static void PlayPads(out GameObject left, out GameObject right)
	{
		left = PlayPad("OperationPad_LEFT", -5f);
		right = PlayPad("OperationPad_RIGHT", 4.5f);
	}

	static GameObject PlayPad(string name, float x)
	{
		GameObject pad = Build.Obj(name, null, false);
		pad.transform.localPosition = new Vector3(x, 0f, -1.5f);
		string[] dirs = { "up", "down", "left", "right" };
		Vector3[] at = { new Vector3(0f, 0f, 0.6f), new Vector3(0f, 0f, -0.6f), new Vector3(-0.6f, 0f, 0f), new Vector3(0.6f, 0f, 0f) };
		for (int i = 0; i < 4; i++)
		{
			PadButton b = Build.Tappable<PadButton>("btn_" + dirs[i], pad);
			b.m_szDirection = dirs[i];
			b.transform.localPosition = at[i];
			b.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.1f, 0.5f);
		}
		return pad;
	}

	/// <summary>The result window prefab; the other mode's labels sit on an inactive child.</summary>
	static GameObject PlayResult(bool boss)
	{
		GameObject ui = Build.Prefab(boss ? "Boss_ResultUI" : "ResultUI");
		ResultManager rm = ui.AddComponent<ResultManager>();
		GameObject panel = Build.Obj("Panel_popup", Build.Obj("Anchor_center", Build.Obj("Camera", ui)));
		Build.Button(21, "btn_confirm", panel);
		GameObject other = Build.Obj("unused", panel, false);
		GameObject normal = boss ? other : panel;
		GameObject bossOnly = boss ? panel : other;
		rm.lbl_GameTime = Build.Label("Label_GameTime", panel, string.Empty);
		rm.lbl_Score = Build.Label("Label_Score", panel, string.Empty);
		rm.lbl_KillCount = Build.Label("Label_KillCount", normal, string.Empty);
		rm.lbl_Gold = Build.Label("Label_Gold", normal, string.Empty);
		rm.lbl_GetDamage = Build.Label("Label_GetDamage", bossOnly, string.Empty);
		rm.lbl_SetDamage = Build.Label("Label_SetDamage", bossOnly, string.Empty);
		rm.lbl_ContinueScore = Build.Label("Label_ContinueScore", bossOnly, string.Empty);
		rm.lbl_MonsterScore = Build.Label("Label_MonsterScore", bossOnly, string.Empty);
		rm.lbl_ItemScore = Build.Label("Label_ItemScore", bossOnly, string.Empty);
		rm.lbl_ClearBonus = Build.Label("Label_ClearBonus", bossOnly, string.Empty);
		return ui;
	}

	static StageUpDirect PlayStageDirect()
	{
		StageUpDirect dir = Build.Add<StageUpDirect>("StageDirect", null);
		dir.g_StartDir = Build.Obj("Start_Direct", dir.gameObject, false);
		Build.Label("Label_Ready", dir.g_StartDir, "READY");
		dir.g_StageUpDir = Build.Obj("StageUp_Direct", dir.gameObject, false);
		dir.lbl_StageUp = Build.Label("Label_StageUp", dir.g_StageUpDir, string.Empty);
		return dir;
	}

	static GameObject PlayTutorial(string name)
	{
		GameObject t = Build.Prefab(name);
		Build.Tappable<WindowDestroy>("btn_close", t).g_Window = t;
		return t;
	}

	static GameObject PlayFlash(string name)
	{
		GameObject f = Build.Obj(name, null, false);
		f.AddComponent<ActiveFalseTime>().Time = 0.3f;
		return f;
	}
}
