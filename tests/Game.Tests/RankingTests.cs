// Ranking (issue 9) through the player: the world ranking panels (RankLst, RankReflash, tabs 50-54) and the
// local top five (RankManager, RankRegister).
using UnityEngine;
using Xunit;

public class RankingTests
{
	/// <summary>A user in the lobby with a registered nickname.</summary>
	static Session Player(string nick)
	{
		Session s = new Session();
		s.ToLobby();
		s.Do("input Input_NickName " + nick, "click NickNameUI/btn_register", "key Escape", "frames 1", "key Escape", "frames 1");
		Assert.Equal(nick, UserInfo.Instance.MY_NICKNAME);
		return s;
	}

	/// <summary>A finished run as ResultManager sends it: GameStart, then GameResult with its score.</summary>
	static void Run(Session s, int gameId, int score)
	{
		s.Do("wait 0.4");
		UserInfo.Instance.m_packet_GameStart.input_CharacterUID = 1;
		WebLink_Game.Instance.GameStart();
		packet_GameResult result = UserInfo.Instance.m_packet_GameResult;
		result.input_GameID = gameId;
		result.input_Score = score;
		result.input_gametime = 60;
		result.input_CharacterUID = 1;
		WebLink_Game.Instance.GameResult();
		Assert.Equal("yes", result.success);
	}

	static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void WorldRankingShowsBothUsersInOrderWithOwnRankAndTabsSwitch()
	{
		// Scores above any other test's, so the two users lead the shared server's lists.
		string nickA = "A" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
		string nickB = "B" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
		Session a = Player(nickA);
		Run(a, 0, 1800000000);
		Session b = Player(nickB);
		Run(b, 0, 1900000000);
		Run(b, Game_Boss.m_iGameID_BOSS_01, 1700000000);

		b.Do("wait 0.4", "button 30");
		Assert.True(Active("RankManager/RankUI"));
		Assert.True(Active("RankUI/Panel_Nomal"));
		string shown = b.Do("click Panel_Nomal/btn_refresh", "show");
		Assert.Contains("Panel_Nomal/Row_0/Label_Rank: 1\n", shown);
		Assert.Contains("Panel_Nomal/Row_0/Label_NickName: " + nickB + "\n", shown);
		Assert.Contains("Panel_Nomal/Row_0/Label_Score: 1,900,000,000\n", shown);
		Assert.Contains("Panel_Nomal/Row_1/Label_Rank: 2\n", shown);
		Assert.Contains("Panel_Nomal/Row_1/Label_NickName: " + nickA + "\n", shown);
		Assert.Contains("Panel_Nomal/Row_1/Label_Score: 1,800,000,000\n", shown);
		Assert.Contains("Panel_Nomal/Row_My/Label_Rank: 1\n", shown);
		Assert.Contains("Panel_Nomal/Row_My/Label_NickName: " + nickB + "\n", shown);

		b.Do("button 51");
		Assert.False(Active("RankUI/Panel_Nomal"));
		Assert.True(Active("RankUI/Panel_Boss01"));
		Assert.True(Active("RankUI/Boss_Act"));
		shown = b.Do("wait 0.4", "click Panel_Boss01/btn_refresh", "show");
		Assert.Contains("Panel_Boss01/Row_0/Label_NickName: " + nickB + "\n", shown);
		Assert.Contains("Panel_Boss01/Row_0/Label_Score: 1,700,000,000\n", shown);
		Assert.DoesNotContain(nickA, shown);

		b.Do("button 53");
		Assert.False(Active("RankUI/Panel_Boss01"));
		Assert.True(Active("RankUI/Panel_Boss02"));
		// No score in this boss: the own row is rank 0, not the last tab's rank.
		Assert.Contains("Panel_Boss02/Row_My/Label_Rank: 0\n", b.Do("wait 0.4", "click Panel_Boss02/btn_refresh", "show"));
		b.Do("button 50");
		Assert.True(Active("RankUI/Panel_Nomal"));
		Assert.False(Active("RankUI/Panel_Boss02"));
		Assert.False(Active("RankUI/Boss_Act"));

		b.Do("key Escape", "frames 1");
		Assert.False(Active("RankManager/RankUI"));
	}

	/// <summary>A normal run from the lobby, seeded, to its result and back: the hero falls after some seconds.</summary>
	static int NomalRun(Session s, int seed, float seconds)
	{
		s.Do("button 11", "wait 1.6");
		Random.seed = seed;
		s.Do("wait " + seconds);
		Global.m_gCurrentCharacter.GetComponent<Character>().PlayerHit(100000);
		s.Do("wait 2.5", "button 41", "wait 2.5", "button 21", "wait 2");
		Assert.Equal("Main", EngineHost.LoadedScene);
		return Global.m_iGameScore;
	}

	[Fact]
	public void FinishedRunsEnterTheLocalFiveInOrderAndTheLobbyAsksTheirNames()
	{
		Session s = Player("R" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
		GameObject input = GameObject.Find("RankManager").transform.Find("RankInputUI").gameObject;

		int first = NomalRun(s, 5, 20);
		Assert.True(input.activeSelf);
		s.Do("input Input_RankName Alice", "click RankInputUI/btn_register");
		Assert.False(input.activeSelf);
		int second = NomalRun(s, 7, 12);
		Assert.True(first > 0 && second > 0);
		Assert.True(input.activeSelf);
		string shown = s.Do("input Input_RankName", "click RankInputUI/btn_register", "show");
		string high = first >= second ? "Alice" : "YOU", low = first >= second ? "YOU" : "Alice";
		Assert.Contains("Panel_Local/Local_0/Label_Name: " + high + "\n", shown);
		Assert.Contains("Panel_Local/Local_0/Label_Score: " + Utility.SetComma(System.Math.Max(first, second)) + "\n", shown);
		Assert.Contains("Panel_Local/Local_1/Label_Name: " + low + "\n", shown);
		Assert.Contains("Panel_Local/Local_1/Label_Score: " + Utility.SetComma(System.Math.Min(first, second)) + "\n", shown);
		Assert.Contains("Panel_Local/Local_2/Label_Score: 0\n", shown);

		// A five kept from earlier runs, all above the next run: it changes nothing and opens nothing.
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("Score0" + (i + 1), 5000000 - i * 1000000);
		NomalRun(s, 7, 12);
		Assert.False(input.activeSelf);
		Assert.Equal(1000000, PlayerPrefs.GetInt("Score05"));
		Assert.Equal(low, PlayerPrefs.GetString("RankName02"));
	}
}
