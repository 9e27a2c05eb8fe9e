// Jobs of the normal stage (issue 7) through the player: start from the lobby, waves, moving and fighting,
// hit/die/continue, the result, pause/back; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>Lobby, then `button 11`; the waves are seeded once the stage has loaded, and the run is in PLAY on return.</summary>
	static Session StartRun(int seed, params string[] lobby)
	{
		Session s = new Session();
		s.ToLobby();
		s.Do(lobby);
		// The 1.6 s wait must be enough for the Game scene to finish loading, or the next
		// assertion fails before any seed is set.
		s.Do("button 11", "wait 1.6");
		Assert.Equal("Game", EngineHost.LoadedScene);
		UnityEngine.Random.seed = seed;
		s.Do("wait 2.5");
		// A further 2.5 s must bring the run into PLAY, so every test built on this helper can act
		// on the hero right away.
		Assert.True(GameInfo_Cs.Instance.bGameStateIsPlayChk());
		return s;
	}

	/// <summary>
	/// It looks the component up again on each call, so it follows whatever object
	/// Global.m_gCurrentCharacter holds at that moment.
	/// </summary>
	static Character Hero()
	{
		return Global.m_gCurrentCharacter.GetComponent<Character>();
	}

	/// <summary>
	/// GameObject.Find returns null for a path with no active object, so a hidden or missing label
	/// makes this throw NullReferenceException.
	/// </summary>
	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Polls in half-second steps and does not throw on timeout; it returns done() once more after
	/// the loop, so the result reflects the state after the last wait. With seconds = 4 it waits at
	/// most eight times (t = 0, 0.5 … 3.5). Callers that need the condition assert the result; Die
	/// ignores it.
	/// </summary>
	static bool Until(Session s, Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += 0.5f) s.Do("wait 0.5");
		return done();
	}

	/// <summary>
	/// Returns the first match in EngineHost.SceneObjects order, or null. Only objects active in
	/// the hierarchy with a "(Clone)" suffix count, so inactive templates and pooled objects that
	/// are switched off are skipped.
	/// </summary>
	static GameObject Active(string prefix)
	{
		foreach (GameObject o in EngineHost.SceneObjects())
			if (o.activeInHierarchy && o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)")) return o;
		return null;
	}

	/// <summary>Swipes the hero cell by cell onto the point.</summary>
	static void SwipeTo(Session s, Vector3 to)
	{
		// Each pass takes one swipe, x first and then z, with a 0.1 tolerance. A swipe moves one
		// 0.5 cell, so 16 passes cover eight units over both axes. A target 1.0 to the right and
		// 0.5 ahead takes two right swipes, one up swipe, and then returns. If the target is out
		// of reach, the loop ends quietly and the caller's assertion reports it.
		for (int i = 0; i < 16; i++)
		{
			Vector3 p = Hero().transform.position;
			// All drags start at screen point (640, 360) and go 160 pixels. The swipe test shows
			// that a drag to 800 adds +0.5 x and a drag to y 480 adds +0.5 z.
			if (to.x > p.x + 0.1f) s.Do("drag 640 360 800 360");
			else if (to.x < p.x - 0.1f) s.Do("drag 640 360 480 360");
			else if (to.z > p.z + 0.1f) s.Do("drag 640 360 640 480");
			else if (to.z < p.z - 0.1f) s.Do("drag 640 360 640 240");
			else return;
			// This pause lets the move finish before the position is read again on the next pass.
			s.Do("wait 0.2");
		}
	}

	/// <summary>Kills the hero as an enemy's hit does, once the blink after any earlier hit is over.</summary>
	static void Die(Session s)
	{
		// The wait result is not checked, so after 4 s the blow is dealt even if the hero is still
		// blinking.
		Until(s, delegate { return Hero().CharacterState == Character.CharState.PLAY; }, 4f);
		// At 100,000 this is far above the 500 HP the hero starts with in these tests, so one call
		// empties it.
		Hero().PlayerHit(100000);
		// The 2.5 s wait lets the death settle, so the continue panel or the result can be checked
		// next.
		s.Do("wait 2.5");
	}

	[Fact]
	public void StartPaysItemsSendsGameStartAndLoadsGame()
	{
		Session s = new Session();
		s.ToLobby();
		// Going by the gold falling from 10,000 to 6,800 below, these two items together cost
		// 3,200.
		s.Do("click ItemList/btn_item_6", "click ItemList/btn_item_7");
		// With the server out of reach the items are not bought: the gold stays and the lobby too.
		string shown = s.Through(Session.Unused(), "button 11", "wait 2", "show");
		Assert.Contains("RequestWebException", shown);
		Assert.Contains("gold: 10000", shown);
		Assert.Contains("scene: Main", shown);

		// The items are not clicked again, so the selection from the failed attempt is still in
		// place when the purchase succeeds.
		shown = s.Do("button 11", "wait 2", "show");
		Assert.Contains("StorePurchaseMulti Result:{\"success\":\"yes\"}", shown);
		Assert.Contains("GameStart Result:{\"success\":\"yes\"", shown);
		Assert.Contains("scene: Game", shown);
		Assert.Contains("gold: 6800", shown);
		Assert.False(string.IsNullOrEmpty(UserInfo.Instance.m_packet_GameStart.gamekey));
		Assert.True(GameObject.Find("GameManager/Helper_Wizard") != null);
		// The helpers' missiles go once they hit or lose their target.
		s.Do("wait 8");
		// Used missiles must not linger as inactive clones; any switched-off "_Missile(Clone)"
		// fails the test.
		Assert.DoesNotContain(EngineHost.SceneObjects(), delegate (GameObject o) { return o.name.EndsWith("_Missile(Clone)") && !o.activeSelf; });

		// Back in the lobby the server's gold shows; all seven items (7,920) now cost more than that.
		shown = s.Do("button 22", "button 24", "wait 2", "show");
		Assert.Contains("MainManager/Label_Gold: 6,800", shown);
		s.Do("click ItemList/btn_item_1", "click ItemList/btn_item_2", "click ItemList/btn_item_3", "click ItemList/btn_item_4",
			"click ItemList/btn_item_5", "click ItemList/btn_item_6", "click ItemList/btn_item_7");
		shown = s.Do("button 11", "wait 2", "show");
		// The refusal comes from the client: the popup shows, the scene stays Main, and no
		// StorePurchaseMulti request is sent at all.
		Assert.Contains("Panel_Double/Label_Text: " + Cs_Localization.Instance.GetText(125), shown);
		Assert.Contains("scene: Main", shown);
		Assert.DoesNotContain("StorePurchaseMulti Request", shown);
	}

	[Fact]
	public void WavesSpawnWithWarningsAndTheStageLevelRises()
	{
		Session s = StartRun(11);
		// Level 2 has a single group, which its waves then draw.
		StageSetting table = GameObject.Find("GameManager").GetComponent<LevelDesign>()._stageSetting;
		// This edits the live table after the run has started but before level 2, so the change
		// only takes effect when the level rises.
		table.GroupSize[1] = 1;
		table._group02 = StageSetting.MakeGroups(1, 3.5f, 1.1f, new int[5] { 3, 3, 3, 3, 4 });
		// A Danger_ warning must appear first, then an Enemy_ within 2 s of it, which checks that
		// the warning comes before the spawn.
		Assert.True(Until(s, delegate { return Active("Danger_") != null; }, 5f));
		Assert.True(Until(s, delegate { return Active("Enemy_") != null; }, 2f));
		string seen = "";
		// The loop adds at most 75 one-second steps and stops once the level reads 2. Every "show"
		// output is kept, so labels seen at any step can be checked.
		for (int i = 0; i < 75 && Global.ViewStageLevel == 1; i++) seen += s.Do("wait 1", "show");
		Assert.Contains("Label_StageStep: StageStep : 4", seen);
		Assert.Contains("Label_StageCount: GroupIndex : ", seen);
		Assert.Equal(2, Global.ViewStageLevel);
		// After taking 10 points per kill off the score, at least 1,000 must be left, which is the
		// ClearBonus that shows a second later.
		Assert.True(Global.m_iGameScore - 10 * Global.EnemyKillCount >= 1000);
		seen += s.Do("wait 1", "show");
		Assert.Contains("StageUp_Direct/Label_StageUp: STAGE 2", seen);
		Assert.Contains("ScoreText(Clone)/Label: ClearBonus x 1000", seen);
		Assert.Contains("Label_StageLevel: Stage : 2", seen);
		Assert.True(GameObject.Find("Map_02") != null);
		Assert.DoesNotContain("error:", s.Do("wait 8"));
		// Entering level 2 resets GroupIndex to 0 and moves StageStep to 2.
		Assert.Equal(0, Global.GroupIndex);
		Assert.Equal(2, Global.StageStep);
	}

	[Fact]
	public void SwipeMovesAutoAttackKillsItemsActAndChargeFires()
	{
		Session s = StartRun(5);
		Vector3 start = Hero().transform.position;
		s.Do("drag 640 360 800 360", "wait 0.2", "drag 640 360 640 480", "wait 0.2");
		// Two swipes, one right and one up, each move exactly one 0.5 cell: x + 0.5 and z + 0.5.
		Assert.Equal(start + new Vector3(0.5f, 0f, 0.5f), Hero().transform.position);

		// The timer text is taken before the wait for a kill, so the later inequality shows that
		// the clock ran during play.
		string before = Text("Label_Timer");
		// No input is given, so this first kill must come from the auto attack alone.
		Assert.True(Until(s, delegate { return Global.EnemyKillCount > 0; }, 20f));
		s.Do("wait 1");
		Assert.NotEqual("0", Text("Label_Score"));
		Assert.NotEqual(before, Text("Label_Timer"));

		Assert.True(Until(s, delegate { return Active("Item_") != null; }, 90f));
		GameObject item = Active("Item_");
		// Snapshot before pickup; each branch below compares against the value for its item kind.
		int gold = Global.Gold, score = Global.m_iGameScore, damage = Hero().m_iCurrentDamage, hp = Hero().m_iCurrentHP;
		SwipeTo(s, item.transform.position);
		Assert.False(item.activeSelf);
		if (item.name.StartsWith("Item_Gold")) Assert.Equal(gold + 10, Global.Gold);
		else if (item.name.StartsWith("Item_DamageUp")) Assert.Equal(damage + 50, Hero().m_iCurrentDamage);
		else Assert.True(Hero().m_iCurrentHP > hp || Global.m_iGameScore >= score + 100);

		// A walker standing still in the cell ahead, not among the auto attack's targets: only the charge reaches it.
		Game game = GameObject.Find("GameManager").GetComponent<Game>();
		Enemy dummy = ((GameObject)UnityEngine.Object.Instantiate(game.oEnemy[10])).GetComponent<Enemy>();
		dummy.transform.position = Hero().transform.position + new Vector3(0f, 0f, 0.5f);
		dummy.EnemySpeed = 0f;
		// One frame passes before the HP is set, so any HP the enemy sets as it starts up is
		// already in place before the test overrides it.
		s.Do("frames 1");
		// The high HP keeps the dummy alive, so all the damage it takes can be read off.
		dummy.EnemyHp = 100000;
		// Damage is read again here because a DamageUp pickup may have raised it.
		damage = Hero().m_iCurrentDamage;
		// The 2.5 s hold must be long enough to reach charge step 2.
		string held = s.Do("hold 100 100 2.5", "wait 0.5");
		Assert.Contains("achievement: YOUR_ACHIEVEMENT_ID_13", held);
		Assert.Equal(2, Character.CurrentChargeStep);
		// One charge hit at the step-2 multiplier; missiles flying past to their targets may add whole hits.
		int charged = (int)(damage * ChargeManager.CHARGING_SECONDSTEP_DAMAGE), lost = 100000 - dummy.EnemyHp;
		Assert.True(lost >= charged && (lost - charged) % damage == 0, "lost " + lost);

		// Two hits in one frame on an enemy's last HP count one kill.
		int kills = Global.EnemyKillCount;
		// With HP at 1 and no frame between the two calls, the second hit lands on an enemy that
		// is already dead and must not add a kill.
		dummy.EnemyHp = 1;
		dummy.EnemyHit(damage);
		dummy.EnemyHit(damage);
		Assert.Equal(kills + 1, Global.EnemyKillCount);
	}

	[Fact]
	public void PadArrowsMoveTheHero()
	{
		Session s = new Session();
		s.ToLobby();
		// Control type 3 is picked through the options before "button 11" starts the run.
		s.Do("button 3", "button 45", "click btn_type_03", "button 46", "key Escape", "button 11", "wait 4");
		// With this control type the left operation pad is not created.
		Assert.Null(GameObject.Find("OperationPad_LEFT"));
		Vector3 start = Hero().transform.position;
		// The right pad's left and down arrows lie under these screen points.
		s.Do("tap 883 266", "wait 0.2", "tap 920 229", "wait 0.2");
		// The left and down arrows each move one cell, giving -0.5 x and -0.5 z.
		Assert.Equal(start + new Vector3(-0.5f, 0f, -0.5f), Hero().transform.position);
		s.Do("drag 640 360 800 360", "wait 0.2");
		// A swipe after the taps leaves the hero where it is, so under this type swipes do not
		// move the hero.
		Assert.Equal(start + new Vector3(-0.5f, 0f, -0.5f), Hero().transform.position);
	}

	[Fact]
	public void HitLowersTheGaugeDeathOffersContinueAndContinueRevives()
	{
		Session s = StartRun(3);
		// No input is given; waiting up to 90 s for an enemy to hit the hero.
		Assert.True(Until(s, delegate { return Hero().m_iCurrentHP < 500; }, 90f));
		s.Do("wait 1");
		int hp = Hero().m_iCurrentHP;
		Assert.Equal(hp + "/500", Text("Progress Bar_Heart01/Label_Hp"));
		// The slider must show hp/500 to two decimal places; for example 440 HP gives 0.88.
		Assert.Equal(hp / 500f, GameObject.Find("Progress Bar_Heart01").GetComponent<UISlider>().value, 2);

		// The sheep form (3 s) ends inside the blink after a hit; a fatal hit then keeps the hero down.
		Until(s, delegate { return Hero().CharacterState == Character.CharState.PLAY; }, 4f);
		Hero().CharacterDummyChange();
		s.Do("wait 2.5");
		// This hit comes 2.5 s into the 3 s sheep form, and the 0.6 s that follows carries the
		// form's end into the blink.
		Hero().PlayerHit(10);
		s.Do("wait 0.6");
		Die(s);
		Assert.Equal(Character.CharState.DIE, Hero().CharacterState);
		string shown = s.Do("show");
		Assert.Contains("Panel_Continue/Label_Continue: Continue?", shown);
		Assert.Contains("Progress Bar_Heart01/Label_Hp: 0/500", shown);
		Assert.False(GameInfo_Cs.Instance.bGameStateIsPlayChk());

		// The continue takes 3 cubes: 10 at the start less 3 leaves the 7 checked next, and HP is
		// refilled to 500.
		shown = s.Do("button 40", "wait 3", "show");
		Assert.Contains("StorePurchase Result:{\"success\":\"yes\"}", shown);
		Assert.Contains("cube: 7", shown);
		Assert.Contains("Progress Bar_Heart01/Label_Hp: 500/500", shown);
		Assert.DoesNotContain("Panel_Continue/Label_Continue", shown);
		Assert.True(GameInfo_Cs.Instance.bGameStateIsPlayChk());
		Assert.Equal(Character.CharState.PLAY, Hero().CharacterState);
	}

	[Fact]
	public void ResultShowsTheRunSendsItAndMainHasTheGold()
	{
		Session s = StartRun(5);
		// Up to 120 s for a gold item to drop, with no input given.
		Assert.True(Until(s, delegate { return Active("Item_Gold") != null; }, 120f));
		SwipeTo(s, Active("Item_Gold").transform.position);
		// One gold pickup adds 10 to the run's gold, which started at 0.
		Assert.Equal(10, Global.Gold);
		Die(s);
		string shown = s.Do("button 41", "wait 2.5", "show");
		string panel = "ResultUI(Clone)/Camera/Anchor_center/Panel_popup/";
		string t = Global.TotalGameTime;
		// TotalGameTime is six digits; "010025" is shown as "01:00:25".
		Assert.Contains(panel + "Label_GameTime: " + t.Substring(0, 2) + ":" + t.Substring(2, 2) + ":" + t.Substring(4), shown);
		Assert.Contains(panel + "Label_KillCount: " + Global.EnemyKillCount, shown);
		Assert.Contains(panel + "Label_Gold: 10", shown);
		Assert.Contains(panel + "Label_Score: " + Utility.SetComma(Global.m_iGameScore), shown);
		// The score must appear as a query parameter of the result request.
		Assert.Contains("&Score=" + Global.m_iGameScore + "&", shown);
		Assert.Contains("GameResult Result:{\"success\":\"yes\"", shown);

		shown = s.Do("button 21", "wait 2", "show");
		Assert.Contains("scene: Main", shown);
		// The lobby gold is 10,000 at the start plus the run's 10.
		Assert.Contains("MainManager/Label_Gold: 10,010", shown);
	}

	[Fact]
	public void PauseFreezesResumeGoesOnBackLeavesWithoutResult()
	{
		Session s = StartRun(3);
		string shown = s.Do("button 22", "show");
		Assert.Contains("PauseUI/Button_Continue/Label: " + Cs_Localization.Instance.GetText(137), shown);
		string timer = Text("Label_Timer");
		int kills = Global.EnemyKillCount;
		// During 3 s of pause the timer text must stay the same and timeScale must stay 0.
		s.Do("wait 3");
		Assert.Equal(timer, Text("Label_Timer"));
		Assert.Equal(0f, Time.timeScale);

		s.Do("button 23", "wait 1");
		Assert.Null(GameObject.Find("PauseUI"));
		// After resume the same timer text must change within 1 s.
		Assert.NotEqual(timer, Text("Label_Timer"));

		shown = s.Do("button 22", "button 24", "wait 2", "show");
		Assert.Contains("scene: Main", shown);
		// Leaving from the pause menu puts timeScale back to 1 and sends no GameResult.
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("GameResult", shown);
	}

	// ---- rules the jobs rest on ----

	[Fact]
	public void EnemyIdsFollowTheStageLevelAndGroupsDoNotRepeatWithinALevel()
	{
		Session s = StartRun(17);
		HashSet<int> level1 = new HashSet<int>(), level2 = new HashSet<int>(), groups = new HashSet<int>();
		HashSet<GameObject> known = new HashSet<GameObject>();
		float levelUpAt = -1f;
		// Since && binds tighter than ||, the loop runs while no level-up has been seen, and after
		// that for 30 more seconds as long as i < 1000.
		for (int i = 0; i < 1000 && Time.time < levelUpAt + 30f || levelUpAt < 0f; i++)
		{
			// Group indices are recorded only in level 1, step 1, while GroupStep < 3.
			if (Global.GroupStep < 3 && Global.ViewStageLevel == 1 && Global.StageStep == 1) groups.Add(Global.GroupIndex);
			s.Do("frames 3");
			if (levelUpAt < 0f && Global.ViewStageLevel == 2) levelUpAt = Time.time;
			foreach (GameObject o in EngineHost.SceneObjects())
			{
				// known.Add returns false for an object seen before, so each enemy is counted
				// once, when it first appears.
				if (!o.name.StartsWith("Enemy_") || !known.Add(o)) continue;
				// The id is the text between "Enemy_" and "(": for "Enemy_20(Clone)", IndexOf('(')
				// is 8, so Substring(6, 2) gives "20".
				int id = int.Parse(o.name.Substring(6, o.name.IndexOf('(') - 6));
				// Enemies that appear in the first 2 s after the level-up go into neither set, so
				// a spawn during the changeover is not blamed on either level.
				if (levelUpAt < 0f) level1.Add(id);
				else if (Time.time > levelUpAt + 2f) level2.Add(id);
			}
		}
		Assert.Subset(new HashSet<int> { 20, 21, 22, 60, 110, 111, 120 }, level1);
		Assert.Subset(new HashSet<int> { 23, 24, 25, 61, 62, 110, 111, 120 }, level2);
		Assert.Contains(20, level1);
		Assert.Contains(23, level2);
		Assert.Equal(3, groups.Count);
	}

	[Fact]
	public void TimerShowsShortDecimalsAndRollsTheMinute()
	{
		// StartRun is not used: the seed is set right after the load, and time then advances in
		// exact engine steps.
		Session s = new Session();
		s.ToLobby();
		s.Do("button 11", "wait 1.6");
		UnityEngine.Random.seed = 3;
		List<string> shown = new List<string>();
		// Only output lines written from here on are checked for errors.
		int from = s.Lines.Count;
		// Quarter-second frames give times such as 0.5 and 1 whose text has fewer than two decimals.
		for (int i = 0; i < 300 && !shown.Contains("01:00:25"); i++)
		{
			// At most 300 quarter-second steps, or 75 s; the loop stops as soon as "01:00:25"
			// appears.
			EngineHost.Step(0.25f);
			shown.Add(Text("Label_Timer"));
		}
		Assert.DoesNotContain(s.Lines.GetRange(from, s.Lines.Count - from), delegate (string l) { return l.StartsWith("error:"); });
		// The format is minutes:seconds:hundredths, padded to two digits: 0.5 s gives "00:00:50"
		// and 59.75 s gives "00:59:75".
		Assert.Contains("00:00:50", shown);
		Assert.Contains("00:01:00", shown);
		Assert.Contains("00:01:25", shown);
		Assert.Contains("00:59:75", shown);
		Assert.Equal("01:00:25", shown[shown.Count - 1]);
		Assert.Equal("010025", Global.TotalGameTime);
	}

	[Fact]
	public void HitsBlinkDeathAfterAContinueEndsTheRunAndFewCubesKeepTheContinue()
	{
		Session s = StartRun(3);
		Hero().PlayerHit(100);
		Hero().PlayerHit(100);
		// Two hits of 100 in a row: 500 - 100 - 100 = 400.
		Assert.Equal(400, Hero().m_iCurrentHP);

		Die(s);
		s.Do("button 40", "wait 3");
		// This is a second death after one continue, so no continue is offered and the result
		// panel comes up.
		Die(s);
		string shown = s.Do("wait 2.5", "show");
		Assert.DoesNotContain("Panel_Continue/Label_Continue", shown);
		Assert.Contains("ResultUI(Clone)/Camera/Anchor_center/Panel_popup/Label_Score", shown);

		// With 1 cube left the continue (3 cubes) fails: the popup shows and the hero stays down.
		s = new Session();
		s.ToLobby();
		// The gold exchange spends 9 of the 10 cubes, leaving 1. The back key closes the shop
		// before the run starts.
		s.Do("button 12", "button 101", "click Global/Popup/Panel_Double/btn_ok", "wait 1", "key Escape", "button 11", "wait 4");
		Die(s);
		shown = s.Do("button 40", "wait 2", "show");
		Assert.Contains("Panel_Continue/Label_Continue", shown);
		Assert.Contains("Panel_Single/Label_Text: " + Cs_Localization.Instance.GetText(136), shown);
		Assert.Contains("cube: 1", shown);
		Assert.Equal(Character.CharState.DIE, Hero().CharacterState);
	}

	[Fact]
	public void ResultCountsTheGameAndTheServerKeepsItsFields()
	{
		Session s = StartRun(5);
		int plays = Global.GAME_PLAY_COUNT_CHECK, spins = Global.ROULETTE_GAMEPLAY_COUNT, results = Global.RESULT_COUNT;
		// The 20 s of play give the run a game time before the death.
		s.Do("wait 20");
		Die(s);
		s.Do("button 41", "wait 2.5");
		Assert.Equal(plays + 1, Global.GAME_PLAY_COUNT_CHECK);
		Assert.Equal(spins + 1, Global.ROULETTE_GAMEPLAY_COUNT);
		Assert.Equal(results + 1, Global.RESULT_COUNT);
		Assert.Equal(1, UserInfo.Instance.m_packet_GameResult.IsRank);

		string t = Global.TotalGameTime;
		// The ranking packet is read right after the call, so the test relies on the call having
		// filled it when it returns.
		WebLink_Game.Instance.GetWorldRankingList(0);
		packet_GetWorldRankingList rank = UserInfo.Instance.m_packet_GetWorldRankingList;
		Assert.Equal(Global.m_iGameScore, rank.MyScore);
		// Only minutes and seconds count, and the hundredths are dropped: "010025" gives 1 × 60 +
		// 0 = 60.
		Assert.Equal(int.Parse(t.Substring(0, 2)) * 60 + int.Parse(t.Substring(2, 2)), rank.MyGameTime);
		Assert.Equal(1, rank.MyCharacterUID);
	}
}
