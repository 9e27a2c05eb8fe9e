// Lobby windows (issue 6, jobs 6-14) through the player: shop, roulette, free gold, review, options,
// back key, language, achievements, Kakao / Facebook / exit.
using UnityEngine;
using Xunit;

public class LobbyWindowTests
{
	/// <summary>To the lobby past the first run: nickname registered, control-type panel closed with the back key.</summary>
	static Session Lobby(string lang = "English")
	{
		Session s = new Session(null, lang);
		s.ToLobby();
		// Each key press is followed by one frame, so it is handled before the next one.
		s.Do("input Input_NickName U" + s.PlayerId, "click NickNameUI/btn_register", "key Escape", "frames 1", "key Escape", "frames 1");
		Assert.Equal("U" + s.PlayerId, UserInfo.Instance.MY_NICKNAME);
		return s;
	}

	static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>Asks the server for the user's currencies (the project's CommonInfo).</summary>
	static void FromServer(Session s)
	{
		// This is the same 0.4 s pause that these tests make before each direct server call.
		s.Do("wait 0.4");
		// The assertions after this call check the values refreshed from the server, not just the
		// labels.
		WebLink_Store.Instance.CommonInfo();
	}

	[Fact]
	public void ShopTabsOpenAndGoldForCubesChangesBothLabels()
	{
		Session s = Lobby();
		s.Do("button 13");
		Assert.True(Active("ShopUI/Panel_Cash"));
		// The tap switches the shop from the cash tab to the gold tab; only one tab panel is
		// active.
		s.Do("tap 400 600", "frames 1");
		Assert.True(Active("ShopUI/Panel_Gold"));
		Assert.False(Active("ShopUI/Panel_Cash"));

		string popup = s.Do("button 101", "show");
		Assert.Contains("Panel_Double/Label_Text: Using 9 cube,\ndo you want to buy 13,000 gold?", popup);
		string shown = s.Do("click Panel_Double/btn_ok", "wait 0.5", "show");
		Assert.Contains("MainManager/Label_Gold: 23,000", shown);
		// 10,000 + 13,000 = 23,000 gold and 10 - 9 = 1 cube.
		Assert.Contains("MainManager/Label_Cube: 1", shown);
		FromServer(s);
		Assert.Equal(23000, UserInfo.Instance.MY_GOLD);
		Assert.Equal(1, UserInfo.Instance.MY_CUBE);
	}

	[Fact]
	public void GoldForMoreCubesThanHeldShowsNotEnoughAndChangesNothing()
	{
		Session s = Lobby();
		// The requested exchange needs more cubes than the 10 held: the popup offers cubes, and
		// the gold and cubes stay as they were.
		string shown = s.Do("button 12", "button 104", "click Panel_Double/btn_ok", "wait 0.5", "show");
		Assert.Contains("Panel_Double/Label_Text: Not enough cube.\\nDo you want to buy cube?", shown);
		Assert.Contains("MainManager/Label_Gold: 10,000", shown);
		FromServer(s);
		Assert.Equal(10000, UserInfo.Instance.MY_GOLD);
		Assert.Equal(10, UserInfo.Instance.MY_CUBE);
	}

	[Fact]
	public void RealMoneyCubesReachTheStoreAndOnlyAReportedPurchaseCredits()
	{
		Session s = Lobby();
		string popup = s.Do("button 13", "button 201", "show");
		Assert.Contains("Panel_Double/Label_Text: how many 10 cube do you buy?", popup);
		string asked = s.Do("click Panel_Double/btn_ok", "wait 0.5");
		// The OK only calls RequestCashItem on the Android side; no InApp request reaches the
		// server yet, so the cube count stays at 10.
		Assert.Contains("android: currentActivity.RequestCashItem(" + ShopManager.INAPP_CODE_CUBE_10 + ")", asked);
		Assert.DoesNotContain("InApp Request", asked);
		Assert.False(Active("Popup/Panel_Double"));
		FromServer(s);
		Assert.Equal(10, UserInfo.Instance.MY_CUBE);

		// The store's callback for a paid order (only a test can stand for it here).
		s.Do("wait 0.4");
		// The callback argument is the in-app code, an order id, and a third field, separated by
		// commas. The cube count goes from 10 to 125.
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_100 + ",order-" + s.PlayerId + ",nsd");
		Assert.Equal(125, UserInfo.Instance.MY_CUBE);
		Assert.Contains("MainManager/Label_Cube: 125", s.Do("show"));
		// The same order again is refused by the server.
		s.Do("wait 0.4");
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_100 + ",order-" + s.PlayerId + ",nsd");
		// A repeated order id makes the server answer "401" and credit nothing.
		Assert.Equal("401", UserInfo.Instance.m_packet_InApp.success);
		FromServer(s);
		Assert.Equal(125, UserInfo.Instance.MY_CUBE);
	}

	[Fact]
	public void PackageUnlocksItsCharacterThenSaysOwned()
	{
		Session s = Lobby();
		// The cube purchase comes first, so the package can be paid for.
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_100 + ",order-" + s.PlayerId + ",nsd");
		s.Do("button 13", "tap 880 600", "wait 0.4");
		Assert.True(Active("ShopUI/Panel_Package"));
		Assert.False(Active("btn_package_01/Sprite_Bought"));

		// The package raises the gold to 75,000, takes the cubes from 125 to 45, and marks
		// character 0 as owned.
		string shown = s.Do("button 301", "click Panel_Double/btn_ok", "wait 0.5", "show");
		Assert.Contains("Panel_Single/Label_Text: Sorry no free offers", shown);
		Assert.Contains("MainManager/Label_Gold: 75,000", shown);
		Assert.Contains("MainManager/Label_Cube: 45", shown);
		Assert.True(UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[0]);
		Assert.True(Active("btn_package_01/Sprite_Bought"));

		shown = s.Do("click Panel_Single/btn_ok", "button 301", "show");
		// A second purchase is refused, and the server's cube count stays at 45.
		Assert.Contains("Panel_Single/Label_Text: The goods has \\nalready been purchased", shown);
		FromServer(s);
		Assert.Equal(45, UserInfo.Instance.MY_CUBE);
	}

	[Fact]
	public void RouletteSpinStopsOnTheRewardSectorPaysAndThenRefuses()
	{
		Session s = Lobby();
		string open = s.Do("button 4", "frames 2", "show");
		// A new player has one login spin.
		Assert.Contains("RouletteUI(Clone)/Label_LoginPlay: Login Reward : 1 Time", open);
		Assert.False(Active("Roulette_New"));
		int gold = UserInfo.Instance.MY_GOLD, cube = UserInfo.Instance.MY_CUBE;

		string shown = s.Do("click btn_roulette_start", "wait 10", "show"); // some sectors take over 5 s to brake into
		packet_RewardGift gift = UserInfo.Instance.m_packet_RewardGift;
		Assert.Equal("yes", gift.success);
		float z = GameObject.Find("RouletteUI(Clone)/Panel_Default/Roulette_Default").transform.localEulerAngles.z;
		// The wheel is cut into eight 45° sectors, and order maps each sector to a reward index.
		// For example, z = 100 gives 100 / 45 = 2.2, so sector 2 and reward 2, while z = 50 gives
		// sector 1 and reward 3.
		int[] order = { 1, 3, 2, 6, 4, 8, 5, 7 };
		Assert.Equal(gift.RewardIndex, order[(int)(z / 45f)]);
		// A RewardID of 10 is checked against gold; any other value is checked against cubes.
		if (gift.RewardID == 10)
		{
			Assert.Equal(gold + gift.RewardValue, UserInfo.Instance.MY_GOLD);
			Assert.Contains("Panel_Single/Label_Text: Gold " + gift.RewardValue + " received a reward", shown);
		}
		else
		{
			Assert.Equal(cube + gift.RewardValue, UserInfo.Instance.MY_CUBE);
			Assert.Contains("Panel_Single/Label_Text: Cube " + gift.RewardValue + " received a reward", shown);
		}
		Assert.Contains("Label_LoginPlay: Login Reward : ", shown);
		Assert.Contains("Later", shown);

		// No spin left: the button does nothing.
		s.Do("click Panel_Single/btn_ok", "click btn_roulette_start", "wait 1");
		Assert.False(Active("Popup/Panel_Single"));
		Assert.Equal(RouletteManager.E_RouletteState.STOP, GameObject.Find("RouletteUI(Clone)").GetComponent<RouletteManager>().e_rouletteState);
	}

	[Fact]
	public void PlaySpinOpensAfterTenGamesAndSpendsTheCount()
	{
		Session s = Lobby();
		// Ten GameStart and GameResult pairs sent directly give the server ten finished games.
		for (int i = 0; i < 10; i++)
		{
			s.Do("wait 0.4");
			UserInfo.Instance.m_packet_GameStart.input_CharacterUID = 1;
			WebLink_Game.Instance.GameStart();
			UserInfo.Instance.m_packet_GameResult.input_GameID = 0;
			WebLink_Game.Instance.GameResult();
		}
		// ResultManager counts the runs on the client; the server counts its GameResults.
		Global.ROULETTE_GAMEPLAY_COUNT = 9;
		string shown = s.Do("wait 0.4", "button 4", "frames 2", "show");
		Assert.Contains("Label_GamePlay: Play Reward : 0 Time(9/10)", shown);
		// The one spin available is the login spin (reward type 0); the second press does nothing.
		s.Do("click btn_roulette_start", "wait 10", "click Panel_Single/btn_ok", "click btn_roulette_start", "wait 1");
		Assert.Equal(0, UserInfo.Instance.m_packet_RewardGift.input_RewardType);
		Assert.Equal(RouletteManager.E_RouletteState.STOP, GameObject.Find("RouletteUI(Clone)").GetComponent<RouletteManager>().e_rouletteState);

		// With the client counter at 10, a play spin opens; using it resets the client count to 0
		// and the server's AvailGame to 0.
		Global.ROULETTE_GAMEPLAY_COUNT = 10;
		s.Do("click RouletteUI(Clone)/btn_close", "button 4", "frames 2");
		Assert.Contains("Label_GamePlay: Play Reward : 1 Time(10/10)", s.Do("show"));
		s.Do("click btn_roulette_start", "wait 5");
		Assert.Equal(1, UserInfo.Instance.m_packet_RewardGift.input_RewardType);
		Assert.Equal("yes", UserInfo.Instance.m_packet_RewardGift.success);
		Assert.Equal(0, Global.ROULETTE_GAMEPLAY_COUNT);
		Assert.Equal(0, UserInfo.Instance.m_packet_CheckRewardGift.AvailGame);
	}

	[Fact]
	public void FreeGoldByAdRewardsUntilTheDaysAdsAreSpent()
	{
		Session s = Lobby();
		string shown = s.Do("button 99", "button 100", "frames 1", "show");
		Assert.Contains("ad: adcolony shown", shown);
		Assert.Contains("Panel_Single/Label_Text: Gold 500 received a reward", shown);
		Assert.Contains("MainManager/Label_Gold: 10,500", shown);
		// One ad out of five has been used, which leaves 4 for the first network.
		Assert.Equal(4, UserInfo.Instance.m_packet_LoginChk.m_iAdColonyRemainDailyCnt);
		s.Do("wait 0.4");

		// Five a day per network: AdColony, then Unity Ads, then Vungle.
		string all = string.Empty;
		// Fourteen more ads make 15 in all, five for each of the three networks.
		for (int i = 1; i < 15; i++)
			all += s.Do("click Panel_Single/btn_ok", "button 100", "wait 0.4");
		Assert.Contains("ad: unityads shown", all);
		Assert.Contains("ad: vungle shown", all);
		FromServer(s);
		// 10,000 + 15 × 500 = 17,500 gold on the server.
		Assert.Equal(10000 + 15 * 500, UserInfo.Instance.MY_GOLD);

		shown = s.Do("click Panel_Single/btn_ok", "button 100", "frames 1", "show");
		Assert.DoesNotContain("ad:", shown);
		// The sixteenth request shows no ad, only the no-offer popup.
		Assert.Contains("Panel_Single/Label_Text: Sorry no free offers at this time,\\ncheck back later.", shown);
	}

	[Fact]
	public void ReviewPromptOpensTheMarketAndRewardsOnce()
	{
		Session s = new Session();
		// The play count is set to the review threshold before the lobby loads, so the prompt
		// shows at start.
		Global.GAME_PLAY_COUNT_CHECK = Global.m_iREVIEWCOUNT;
		s.ToLobby();
		Assert.True(Active("ReviewUI"));
		string shown = s.Do("button 42", "wait 2", "show");
		Assert.Contains("open url: market://details?id=", shown);
		Assert.False(Active("ReviewUI"));
		Assert.Contains("ReviewConfirmUI/Label_Text: The reward was paid.", shown);
		// The review reward adds 5 cubes: 10 to 15.
		Assert.Contains("MainManager/Label_Cube: 15", shown);

		// The server keeps the review: the next start does not ask again, and a second reward is refused.
		Session again = new Session(s.PlayerId);
		Global.GAME_PLAY_COUNT_CHECK = Global.m_iREVIEWCOUNT;
		again.ToLobby();
		Assert.False(Active("ReviewUI"));
		// ReviewReward returns false when the server refuses a second reward.
		Assert.False(WebLink_Game.Instance.ReviewReward());
		Assert.Equal(15, UserInfo.Instance.MY_CUBE);
	}

	[Fact]
	public void OptionsSwitchSoundAndPushAndSetSensitivity()
	{
		Session s = Lobby();
		s.Do("button 3", "frames 1");
		Assert.True(Active("OptionUI(Clone)"));

		s.Do("button 32", "button 34");
		// Turning BGM and effects off sets the volumes to 0 and the Global flags to 1.
		Assert.Equal(0f, BGM_Sound.Instance.audio.volume);
		Assert.Equal(1, Global.BGMSOUND);
		Assert.Equal(0f, Sound_Effect.Instance.audio.volume);
		Assert.Equal(0f, Sound_Effect_Nine.Instance.audio.volume);
		Assert.Equal(1, Global.EFFSOUND);
		Assert.False(Active("OptionUI(Clone)/Check_BGM"));
		s.Do("button 31", "button 33");
		Assert.Equal(1f, BGM_Sound.Instance.audio.volume);
		Assert.Equal(1f, Sound_Effect_Fifth.Instance.audio.volume);
		Assert.True(Active("OptionUI(Clone)/Check_Effect"));

		s.Do("button 36");
		// The push toggle sends the token, and the server answers with isPushOn 1.
		Assert.Equal("yes", UserInfo.Instance.m_packet_PushToken.success);
		Assert.Equal(1, UserInfo.Instance.m_packet_PushToken.isPushOn);
		Assert.False(Active("OptionUI(Clone)/Check_Push"));

		string shown = s.Do("drag 640 300 700 300", "show");
		Assert.Contains("Slider/Label_ControlPercent: 86%", shown);
		Assert.Equal(90, Global.CONTROLVALUE_POSX);
		// The expected values are written as base minus offset: X 60 less 30 and Y 45 less 22.
		Assert.Equal(60 - 30, Global.CONTROLVALUE_X);
		Assert.Equal(45 - 22, Global.CONTROLVALUE_Y);

		s.Do("click OptionUI(Clone)/btn_operation");
		Assert.True(Active("OptionControlUI/Camera_Operation"));
		s.Do("click Camera_Operation/btn_close");
		Assert.False(Active("OptionControlUI/Camera_Operation"));
		Assert.False(Active("Popup/Panel_Single"));
	}

	[Fact]
	public void SensitivitySliderIsCoveredForPadControls()
	{
		Session s = Lobby();
		s.Do("button 3", "frames 1", "click OptionUI(Clone)/btn_operation", "click btn_type_02");
		Assert.Equal(2, Global.OPERATION_TYPE_INDEX);
		Assert.Contains("OptionUI(Clone)/Label_OperationType: Operation Type B", s.Do("show"));
		// Pad controls cover the sensitivity slider, so the drag below leaves POSX at 0 and X at
		// 60.
		Assert.True(Active("Slider/Sprite_ScrollCover"));
		s.Do("click Camera_Operation/btn_close", "drag 640 300 700 300");
		Assert.Equal(0, Global.CONTROLVALUE_POSX);
		Assert.Equal(60, Global.CONTROLVALUE_X);
	}

	[Fact]
	public void BackKeyClosesTheTopWindowThenAsksToQuit()
	{
		Session s = Lobby();
		s.Do("button 3", "button 12", "button 4", "frames 1");
		// Each back press closes only the window opened last: shop, then roulette, then options.
		s.Do("key Escape", "frames 1");
		Assert.False(Active("ShopUI"));
		Assert.True(Active("RouletteUI(Clone)"));
		s.Do("key Escape", "frames 1");
		Assert.False(Active("RouletteUI(Clone)"));
		Assert.True(Active("OptionUI(Clone)"));
		s.Do("key Escape", "frames 1");
		Assert.False(Active("OptionUI(Clone)"));

		string shown = s.Do("key Escape", "frames 1", "show");
		Assert.Contains("Panel_Double/Label_Text: Are you sure you want to quit?", shown);
		// A back press on the quit dialog closes it without quitting.
		s.Do("key Escape", "frames 1");
		Assert.False(Active("Popup/Panel_Double"));
		Assert.False(EngineHost.QuitRequested);

		// Only the dialog's OK sets QuitRequested.
		shown = s.Do("key Escape", "frames 1", "click Panel_Double/btn_ok");
		Assert.Contains("quit", shown);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void KoreanPlayerGetsTheKoreanTexts()
	{
		Session ko = new Session(null, "Korean");
		string shown = ko.Do("button 15", "wait 2", "button 10", "wait 2", "button 12", "button 101", "show");
		// The language chosen for the session sets the LanguageID sent to the server and the /kor/
		// page path.
		Assert.Equal("LanguageID=1", UserInfo.Instance.LanguageID());
		Assert.Contains("/kor/index.asp", shown);
		Assert.Contains("btn_gold_01/Label: 골드 13,000개 구입", shown);
		Assert.Contains("Panel_Double/Label_Text: 큐브 9개를 사용하여\\n 골드13,000개를 구입하시겠습니까?", shown);

		Session en = new Session();
		shown = en.Do("button 15", "wait 2", "button 10", "wait 2", "button 12", "show");
		Assert.Contains("btn_gold_01/Label: Buy 13,000", shown);
	}

	[Fact]
	public void AchievementsShowTheReportedGoldAndCharacterThresholds()
	{
		Session s = Lobby();
		// ID_19 is reported while entering the lobby.
		Assert.Contains("achievement: YOUR_ACHIEVEMENT_ID_19", string.Join("\n", s.Lines));
		// The two order ids differ, since a repeated id is refused; each credits a 100-cube pack.
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_100 + ",order-a" + s.PlayerId + ",nsd");
		s.Do("wait 0.4");
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_100 + ",order-b" + s.PlayerId + ",nsd");
		s.Do("button 13", "tap 880 600", "wait 0.4", "button 301", "click Panel_Double/btn_ok", "wait 0.5", "click Panel_Single/btn_ok");
		// Owning two characters is not enough for ID_01.
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_01", string.Join("\n", s.Lines));
		s.Do("button 302", "click Panel_Double/btn_ok", "wait 0.5", "click Panel_Single/btn_ok");
		// The second package brings the count to three characters, and only then is ID_01
		// reported.
		Assert.Equal(3, Global.ENABLE_CHARACTER_COUNT);

		string shown = s.Do("key Escape", "frames 1", "button 26");
		Assert.Contains("achievements: YOUR_ACHIEVEMENT_ID_19, YOUR_ACHIEVEMENT_ID_01", shown);
	}

	[Fact]
	public void KakaoOnlyForKoreanFacebookOpensThePageExitQuits()
	{
		Session en = Lobby();
		// The Kakao button is not active for an English player.
		Assert.Contains("no active object button 28", en.Do("button 28"));
		Assert.Contains("open url: https://www.facebook.com/ExampleGamePage", en.Do("button 39"));
		Assert.Contains("quit", en.Do("button 1"));
		Assert.True(EngineHost.QuitRequested);

		// Korean: the Kakao icon shows; the invite reaches the Android side.
		Session ko = new Session(null, "Korean");
		ko.ToLobby();
		// For a Korean player the invite call reaches the Android side.
		Assert.Contains("android: currentActivity.InviteKaKaoFriend()", ko.Do("button 28", "frames 1"));
	}
}
