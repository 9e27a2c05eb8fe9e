// Boss mode (issue 8) through the player: boss select, start, the three fights, the boss result; then the
// rules they rest on: each kind of boss hazard hurts the player where it lands, the deadly attack's safe
// tile, and the result of the player's death.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests
{
	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	static int PlayerHp()
	{
		return int.Parse(Text("Progress Bar_Heart01/Label_Hp").Split('/')[0]);
	}

	static int BossHpPercent()
	{
		return int.Parse(Text("Label_BossHp").TrimEnd('%'));
	}

	/// <summary>A won run of the boss with that game id, sent by the project's own requests (opens the next boss).</summary>
	static void Clear(Session s, int gameId)
	{
		UserInfo.Instance.m_packet_GameStart.input_CharacterUID = 1;
		WebLink_Game.Instance.GameStart();
		s.Do("wait 1");
		UserInfo.Instance.m_packet_GameResult.input_GameID = gameId;
		UserInfo.Instance.m_packet_GameResult.input_winflag = 1;
		WebLink_Game.Instance.GameResult();
		s.Do("wait 1");
	}

	/// <summary>From the lobby into boss n's scene, before the boss appears (its prefab can still be set).</summary>
	static Game_Boss Enter(Session s, int n)
	{
		s.Do("button 60", "wait 1", "button 6" + n, "wait 1.7");
		Assert.Equal("Game_Boss", EngineHost.LoadedScene);
		return Object.FindObjectOfType<Game_Boss>();
	}

	static List<GameObject> Clones(string name)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject o in EngineHost.SceneObjects())
			if (o != null && o.name == name + "(Clone)") found.Add(o);
		return found;
	}

	[Fact]
	public void BossSelectShowsScoresOpenBossAndLockPopup()
	{
		Session s = new Session();
		s.ToLobby();
		string shown = s.Do("button 60", "wait 1", "show");
		Assert.Equal(1, UserInfo.Instance.m_packet_ChkBossStep.ClearStep);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_01/Label_Name: Fallen Spirits", shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_01/Label_Score: 0", shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_01/btn_enter/Label_Enter: [FFE13A]Enterance", shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_02/btn_enter/Label_Enter: [FF3733]Impossible", shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_03/btn_enter/Label_Enter: [FF3733]Impossible", shown);

		shown = s.Do("button 63", "wait 2", "show");
		Assert.Contains("Panel_Single/Label_Text: You need to be admitted killing previous boss", shown);
		Assert.Equal("Main", EngineHost.LoadedScene);
		Assert.Equal(0, ButtonManager.m_iBossEnterFlag);
	}

	[Fact]
	public void StartPaysItemsSendsGameStartAndLoadsThatBoss()
	{
		Session s = new Session();
		s.ToLobby();
		s.Do("click btn_item_1");
		s.Do("button 60", "wait 1", "button 61", "wait 2");
		Assert.Equal("Game_Boss", EngineHost.LoadedScene);
		Assert.Equal(9200, UserInfo.Instance.MY_GOLD);
		Assert.Equal(1, Game_Boss.m_iSelectBossIndex);
		Assert.Equal(99, UserInfo.Instance.m_packet_GameResult.input_GameID);
		Assert.False(string.IsNullOrEmpty(UserInfo.Instance.m_packet_GameStart.gamekey));
		s.Do("wait 5");
		Assert.Equal("Fallen Spirits", Text("Label_BossName"));
		Assert.NotNull(GameObject.Find("Boss_01(Clone)"));
		WebLink_Store.Instance.CommonInfo();
		Assert.Equal(9200, UserInfo.Instance.MY_GOLD);
	}

	[Theory]
	[InlineData(1, "Fallen Spirits", new int[] { 20, 21, 60 })]
	[InlineData(2, "Guardian of the Oath", new int[] { 23, 24, 61 })]
	[InlineData(3, "Master of Flame", new int[] { 26, 27, 63 })]
	public void EachBossFightsSummonsAndDropsItemBoxes(int n, string name, int[] minions)
	{
		Session s = new Session();
		s.ToLobby();
		for (int i = 1; i < n; i++) Clear(s, 100 - i);
		Random.seed = 8;
		Enter(s, n);
		s.Do("wait 40");
		Assert.Equal(name, Text("Label_BossName"));
		Assert.True(BossHpPercent() < 90);
		Assert.True(PlayerHp() < 500);
		// The first summon wave came from StageSetting_Boss's table for this boss.
		int summoned = 0;
		foreach (int id in new int[] { 20, 21, 60, 23, 24, 61, 26, 27, 63 })
		{
			int count = Clones("Enemy_" + id).Count;
			if (System.Array.IndexOf(minions, id) >= 0) summoned += count;
			else Assert.Equal(0, count);
		}
		Assert.True(summoned > 0);
		// The three item boxes of the 30 s mark, on distinct columns and rows; each one keeps off one
		// more column and row around the player (from the right/upper neighbour), so the last keeps off
		// the player's column and row and both their neighbours.
		List<GameObject> boxes = Clones("RandomItem");
		Assert.Equal(3, boxes.Count);
		Assert.NotEqual(boxes[0].transform.position.x, boxes[1].transform.position.x);
		Assert.NotEqual(boxes[1].transform.position.z, boxes[2].transform.position.z);
		Vector3 p = Global.m_gCurrentCharacter.transform.position;
		Assert.True(Mathf.Abs(boxes[2].transform.position.x - p.x) > 0.6f);
		Assert.True(Mathf.Abs(boxes[2].transform.position.z - p.z) > 0.6f);
	}

	[Fact]
	public void BossDeathShowsBossResultSendsItAndOpensNextBoss()
	{
		Session s = new Session();
		s.ToLobby();
		Game_Boss gb = Enter(s, 1);
		// The boss's own numbers on its prefab, lowered so the fight is short.
		gb.g_Boss[0].GetComponent<BossData>().Hp = 300;
		string shown = s.Do("wait 14", "show");
		Assert.Contains("achievement: YOUR_ACHIEVEMENT_ID_22", shown);
		Assert.Contains("achievement: YOUR_ACHIEVEMENT_ID_25", shown);
		int taken = gb._bossScore.iStack_GetDamage;
		Assert.Contains("Panel_popup/Label_SetDamage: 300", shown);
		Assert.Contains("Panel_popup/Label_GetDamage: " + taken, shown);
		Assert.Contains("Panel_popup/Label_ClearBonus: 61,000", shown);
		// Damage dealt - damage taken - play seconds, plus the clear bonus and 1000 for no continue.
		int seconds = (int)gb._bossScore.iStack_PlaySeconds;
		string score = Utility.SetComma(300 - taken - seconds + 61000);
		Assert.Contains("Boss_ResultUI(Clone)/Camera/Anchor_center/Panel_popup/Label_Score: " + score, shown);
		Assert.Equal(99, UserInfo.Instance.m_packet_GameResult.input_GameID);
		Assert.Equal(1, UserInfo.Instance.m_packet_GameResult.input_winflag);
		Assert.Equal("yes", UserInfo.Instance.m_packet_GameResult.success);

		shown = s.Do("button 21", "wait 3", "button 60", "wait 1", "show");
		Assert.Equal("Main", EngineHost.LoadedScene);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_01/Label_Score: " + score, shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_02/btn_enter/Label_Enter: [FFE13A]Enterance", shown);
		Assert.Contains("BossModeSelectUI(Clone)/Boss_03/btn_enter/Label_Enter: [FF3733]Impossible", shown);
	}

	[Fact]
	public void PlayerDeathShowsResultWithoutClearAndKeepsNextBossLocked()
	{
		Session s = new Session();
		s.ToLobby();
		Enter(s, 1);
		s.Do("wait 6");
		// Whatever hits the player calls PlayerHit; this one takes all its HP.
		Global.m_gCurrentCharacter.GetComponent<Character>().PlayerHit(600);
		string shown = s.Do("wait 3", "show");
		Assert.Contains("Panel_Continue/Label_Continue", shown);
		shown = s.Do("button 41", "wait 3", "show");
		Assert.Contains("Panel_popup/Label_GetDamage: 600", shown);
		Assert.Contains("Panel_popup/Label_ClearBonus: 0", shown);
		Assert.Contains("Panel_popup/Label_Score: 0", shown);
		// Item boxes (three every 30 s) stop with the game over.
		int boxes = Clones("RandomItem").Count;
		s.Do("wait 31");
		Assert.Equal(boxes, Clones("RandomItem").Count);
		Assert.Equal(0, UserInfo.Instance.m_packet_GameResult.input_winflag);
		Assert.Equal("yes", UserInfo.Instance.m_packet_GameResult.success);
		WebLink_Game.Instance.ChkBossStep();
		Assert.Equal(1, UserInfo.Instance.m_packet_ChkBossStep.ClearStep);
	}

	[Fact]
	public void ItemBoxesReachedCountForTheBossScoreAndAct()
	{
		Session s = new Session();
		s.ToLobby();
		Game_Boss gb = Enter(s, 1);
		gb.g_Boss[0].GetComponent<BossData>().Hp = 300;
		s.Do("wait 3");
		Character hero = Global.m_gCurrentCharacter.GetComponent<Character>();
		int damage = hero.m_iCurrentDamage;
		hero.m_iCurrentHP = 300;
		for (int i = 0; i < 2; i++)
		{
			GameObject box = (GameObject)Object.Instantiate(gb.g_RandomItem);
			box.transform.position = hero.transform.position;
			s.Do("frames 2");
			Assert.False(box.activeSelf);
			if (i == 0) Assert.True(hero.m_iCurrentHP == 400 || hero.m_iCurrentDamage == damage + 50);
		}
		Assert.Equal(2, gb._bossScore.iStack_ItemScore);

		// Each box counts Game_Boss's item value (1500) in the boss result and the score sent.
		string shown = s.Do("wait 11", "show");
		Assert.Contains("Panel_popup/Label_ItemScore: 3,000", shown);
		int score = gb._bossScore.iStack_SetDamage - gb._bossScore.iStack_GetDamage - (int)gb._bossScore.iStack_PlaySeconds
			+ gb._bossScore.iStack_MonsterKillCount * 100 + 3000 + 61000;
		Assert.Contains("&Score=" + score + "&", shown);
	}

	[Fact]
	public void ColumnAttackHurtsOnItsLineOnly()
	{
		Session s = new Session();
		s.ToLobby();
		Enter(s, 1);
		s.Do("wait 4");
		BossInfo boss = Object.FindObjectOfType<BossInfo>();
		// Two columns at x 0.5 and 1: the player stands at x -0.5.
		boss.NomalColumnAttack(2, 0.5f, boss.FireMissile_Column, 0, 0.5f, 40);
		s.Do("wait 2");
		Assert.Equal(500, PlayerHp());
		// Three columns around the player's line.
		boss.NomalColumnAttack(3, -0.5f, boss.FireMissile_Column, 1, 0.5f, 40);
		s.Do("wait 0.4");
		Assert.Equal(500, PlayerHp());
		s.Do("wait 1.5");
		Assert.Equal(460, PlayerHp());

		// An attack hits once: the shield takes it, and stepping on along the line into a risen column takes nothing.
		s.Do("wait 1");
		ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SHILED] = true;
		boss.NomalColumnAttack(3, -0.5f, boss.FireMissile_Column, 1, 0.5f, 40);
		s.Do("wait 0.9");
		Assert.False(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SHILED]);
		Global.m_gCurrentCharacter.transform.position += new Vector3(0f, 0f, -0.5f);
		s.Do("frames 2");
		Assert.Equal(460, PlayerHp());
	}

	[Theory]
	[InlineData(false, 350)]
	[InlineData(true, 500)]
	public void DeadlyAttackHurtsEverywhereButOnTheSafeTile(bool toSafeTile, int hpAfter)
	{
		Session s = new Session();
		s.ToLobby();
		Game_Boss gb = Enter(s, 1);
		// The first deadly attack 3 s after the boss appears, before its first normal attack.
		gb.g_Boss[0].GetComponent<BossInfo>().iDeadlyAt_InvokeTime = 3;
		s.Do("wait 7.2");
		List<GameObject> safe = Clones("Boss_01_Shield");
		Assert.Equal(2, safe.Count);
		Assert.Single(Clones("Boss_01_WholeAttack"));
		if (toSafeTile)
		{
			// Every pair of safe tiles has one two steps from the start (column 2 or 4, row 2 or 4).
			Vector3 target = safe[0].transform.position;
			if (Mathf.Abs(target.x + 0.5f) > 0.6f) target = safe[1].transform.position;
			s.Do(target.x > -0.5f ? "drag 640 360 740 360" : "drag 640 360 540 360");
			s.Do(target.z > -0.5f ? "drag 640 360 640 460" : "drag 640 360 640 260");
			Assert.Equal(target.x, Global.m_gCurrentCharacter.transform.position.x, 2);
			Assert.Equal(target.z, Global.m_gCurrentCharacter.transform.position.z, 2);
		}
		s.Do("wait 2.5");
		Assert.Equal(hpAfter, PlayerHp());
		Assert.False(IN_Unbeatable.m_bUnbeatableState);
	}

	/// <summary>Places a boss hazard prefab (taken from the boss prefab, as the boss does) on the player's tile.</summary>
	static GameObject OnPlayer(GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.position = Global.m_gCurrentCharacter.transform.position;
		return go;
	}

	[Fact]
	public void SecondBossTrapHalfAttackAndDropHurtWhereTheyLand()
	{
		Session s = new Session();
		s.ToLobby();
		Clear(s, 99);
		Game_Boss gb = Enter(s, 2);
		BossAI_02 prefab = gb.g_Boss[1].GetComponent<BossAI_02>();
		// Everything lands before the boss's first normal attack (5 s after it appears) could.
		gb.HalfHPTrap(4, -0.5f, 0f, -0.5f);
		s.Do("wait 0.2");
		Assert.Equal(450, PlayerHp());
		s.Do("wait 1.8");
		BossAI_02 boss = Object.FindObjectOfType<BossAI_02>();
		boss.StartCoroutine("Half_Attack_Foward", 0f);
		boss.StartCoroutine("Half_Attack_Back", 0f);
		s.Do("wait 0.9");
		Assert.Equal(450, PlayerHp());
		s.Do("wait 0.4");
		Assert.Equal(425, PlayerHp());
		s.Do("wait 1");
		Boss_DropObject drop = OnPlayer(prefab.g_DropObject).GetComponent<Boss_DropObject>();
		drop.NoticeTime = prefab.fDropAt_NoticeTime;
		drop.Damage = prefab.iDropAt_Damage;
		s.Do("wait 1.5");
		Assert.Equal(400, PlayerHp());
	}

	[Fact]
	public void ThirdBossLethalFireColumnsAndMagicHurtWhereTheyLand()
	{
		Session s = new Session();
		s.ToLobby();
		Clear(s, 99);
		Clear(s, 98);
		Game_Boss gb = Enter(s, 3);
		BossAI_03 prefab = gb.g_Boss[2].GetComponent<BossAI_03>();
		GameObject lethal = (GameObject)Object.Instantiate(prefab.g_LethalObject);
		lethal.GetComponent<Boss_SkillManager>().fNoticeTime = 0.5f;
		s.Do("wait 0.4");
		Assert.Equal(500, PlayerHp());
		s.Do("wait 0.6");
		Assert.Equal(300, PlayerHp());
		s.Do("wait 1");
		BossAI_03 boss = Object.FindObjectOfType<BossAI_03>();
		// The left attack (grid columns 6-8) misses; the centre one (4-5) covers the player's column 4.
		boss.NomalColumnAttack(1, 0.5f, boss.FireMissile_Column_02, 0.5f, 50);
		boss.NomalColumnAttack(3, -1f, boss.FireMissile_Column_03, 0.5f, 50);
		s.Do("wait 0.7");
		Assert.Equal(250, PlayerHp());
		s.Do("wait 1.5");
		OnPlayer(prefab.g_DropObject).GetComponent<BossMagic>().fNoticeTime = 0.5f;
		s.Do("wait 0.7");
		Assert.Equal(200, PlayerHp());
	}

	[Fact]
	public void ThirdBossDyingDuringItsDropPatternDropsNoMore()
	{
		Session s = new Session();
		s.ToLobby();
		Clear(s, 99);
		Clear(s, 98);
		Enter(s, 3);
		s.Do("wait 2");
		BossAI_03 boss = Object.FindObjectOfType<BossAI_03>();
		// The lowest HP threshold starts the drop pattern: a pair of magic drops a round.
		boss.ConditionAttack(0);
		s.Do("wait 2");
		List<GameObject> dropped = Clones("Boss_03_Magic");
		Assert.Equal(2, dropped.Count);
		boss.BossHit(100000);
		s.Do("wait 3");
		Assert.Equal(dropped, Clones("Boss_03_Magic"));
	}

	[Fact]
	public void BossOnlyMonstersRiseAndAttack()
	{
		Session s = new Session();
		s.ToLobby();
		Game_Boss gb = Enter(s, 1);
		gb.CustomSummon(2, 59, 28);
		gb.CustomSummon(3, 102, 12);
		gb.StartCoroutine(gb.MakeDisguiseMonster(20));
		string shown = s.Do("wait 2");
		Assert.DoesNotContain("error:", shown);
		Assert.Equal(2, Clones("Enemy_59").Count);
		Assert.Equal(2, Clones("EnemyMissile_59").Count);
		Assert.Equal(3, Clones("Enemy_102").Count);
		Assert.Equal(3, Clones("Column_102").Count);
		Assert.Single(Clones("Enemy_121"));
		Assert.Single(Clones("EnemyMissile_121"));
	}
}
