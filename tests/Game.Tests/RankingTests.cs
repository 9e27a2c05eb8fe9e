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
		b.Do("button 50");
		Assert.True(Active("RankUI/Panel_Nomal"));
		Assert.False(Active("RankUI/Panel_Boss02"));
		Assert.False(Active("RankUI/Boss_Act"));

		b.Do("key Escape", "frames 1");
		Assert.False(Active("RankManager/RankUI"));
	}

	[Fact]
	public void RankRegisterNamesTheMarkedSlotAndAnEmptyNameBecomesYou()
	{
		Session s = Player("R" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
		GameObject input = GameObject.Find("RankManager").transform.Find("RankInputUI").gameObject;

		RankManager.m_iNewRankNum = 2;
		input.SetActive(true);
		string shown = s.Do("input Input_RankName Alice", "click RankInputUI/btn_register", "show");
		Assert.Equal("Alice", PlayerPrefs.GetString("RankName03"));
		Assert.Equal(0, RankManager.m_iNewRankNum);
		Assert.False(input.activeSelf);
		Assert.Contains("RankUI/Panel_Local/Local_2/Label_Name: Alice", shown);

		RankManager.m_iNewRankNum = 4;
		input.SetActive(true);
		shown = s.Do("input Input_RankName", "click RankInputUI/btn_register", "show");
		Assert.Equal("YOU", PlayerPrefs.GetString("RankName05"));
		Assert.Contains("RankUI/Panel_Local/Local_4/Label_Name: YOU", shown);
		Assert.Contains("RankUI/Panel_Local/Local_2/Label_Name: Alice", shown);
	}
}
