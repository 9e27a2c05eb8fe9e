// Jobs of the lobby (issue 5 jobs 4-7, issue 6 jobs 1-5) through the player: lobby start, nickname,
// control type, character list, equip, buy, level up, pre-run items.
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static string Text(string path)
	{
		// Throws if no active object has this path.
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	static bool Active(string path)
	{
		// GameObject.Find only sees active objects, so this reports whether the window is shown.
		return GameObject.Find(path) != null;
	}

	/// <summary>Nine cubes for 13,000 gold in the shop: 23,000 gold and 1 cube.</summary>
	static void ExchangeGold(Session s)
	{
		// The shop is closed at the end, so later clicks reach the lobby and not the shop.
		s.Do("button 12", "button 101", "click Panel_Double/btn_ok", "wait 1", "click ShopUI/btn_close");
	}

	[Fact]
	public void TitleLoadsLobbyWithCurrencyAndEquippedCharacter()
	{
		Session s = new Session();
		// The lobby is reached here without ToLobby: the title, a 2 s load, the next button, and
		// another 2 s.
		string shown = s.Do("button 15", "wait 2", "button 10", "wait 2", "show");
		Assert.Equal("Main", EngineHost.LoadedScene);
		// These are the starting funds that the other tests count from: 10,000 gold and 10 cubes.
		Assert.Contains("MainManager/Label_Gold: 10,000", shown);
		Assert.Contains("MainManager/Label_Cube: 10", shown);
		Assert.Contains("CharInfo/Label_Name: Lv1. Duran", shown);
		Assert.Contains("CharInfo/Label_Damage: 60", shown);
		Assert.Equal(1, UserInfo.Instance.m_packet_GetCharacterList.TotalCount);
		Assert.Equal(1, Global.m_iCurrentCharacterIndex);
		Assert.Equal("swordman_01(Clone)", Global.m_gCurrentCharacter.name);
		// Only the first character is unlocked at the start; the second is locked.
		Assert.Equal(CharSelect.CharState.UNLOCK, GameObject.Find("MainManager").GetComponent<MainManager>().All_charSelect[0].e_charState);
		Assert.Equal(CharSelect.CharState.LOCK, GameObject.Find("MainManager").GetComponent<MainManager>().All_charSelect[1].e_charState);
	}

	[Fact]
	public void NicknameRefusedEmptyOrSpacedTakenInKoreanAndBackOnANewDevice()
	{
		Session s = new Session(null, "Korean");
		s.ToLobby();
		Assert.True(Active("NickNameUI"));
		// Registering an empty nickname fails; the popup's OK is clicked to dismiss it.
		s.Do("input Input_NickName", "click btn_register", "click Panel_Single/btn_ok");
		// A name with a space is refused as well, and the nickname stays null.
		s.Do("input Input_NickName 용 사", "click btn_register", "click Panel_Single/btn_ok");
		Assert.True(Active("NickNameUI"));
		Assert.Null(UserInfo.Instance.MY_NICKNAME);

		s.Do("input Input_NickName 용사", "click btn_register");
		Assert.False(Active("NickNameUI"));
		Assert.Equal("용사", UserInfo.Instance.MY_NICKNAME);
		// Then the first-run control-type choice, its first type ticked.
		Assert.True(Active("Camera_Operation/btn_type_01/Check"));

		// The same user on a new device (no PlayerPrefs): the server's nickname, and the control type asked again.
		System.IO.File.Delete(System.Environment.GetEnvironmentVariable("GAME_PREFS_FILE"));
		new Session(s.PlayerId, "Korean").ToLobby();
		Assert.Equal("용사", UserInfo.Instance.MY_NICKNAME);
		Assert.False(Active("NickNameUI"));
		Assert.True(Active("OptionControlUI/Camera_Operation"));
		// With the prefs gone, the control type is back at 1 and its panel is shown again.
		Assert.Equal(1, Global.OPERATION_TYPE_INDEX);
	}

	[Fact]
	public void ControlTypeButtonsSetIndexAndCheckMarks()
	{
		Session s = new Session();
		s.ToLobby();
		// The first six characters of the player id make the nickname differ between test players.
		s.Do("input Input_NickName Pad" + s.PlayerId.Substring(0, 6), "click btn_register");

		// Each type button sets the index and moves the single check mark; only one check is
		// visible at a time.
		s.Do("click btn_type_02");
		Assert.Equal(2, Global.OPERATION_TYPE_INDEX);
		Assert.Equal(OptionManager.E_ControlType.PAD, OptionManager.Instance.e_ControlType);
		Assert.True(Active("btn_type_02/Check"));
		Assert.False(Active("btn_type_01/Check"));
		s.Do("click btn_type_03");
		Assert.Equal(3, Global.OPERATION_TYPE_INDEX);
		Assert.False(Active("btn_type_02/Check"));
		s.Do("click btn_type_01");
		Assert.Equal(1, Global.OPERATION_TYPE_INDEX);
		Assert.Equal(OptionManager.E_ControlType.SWIPE, OptionManager.Instance.e_ControlType);

		// Closing the panel shows a notice that the control type can be changed in the options.
		string shown = s.Do("button 46", "show");
		Assert.False(Active("OptionControlUI/Camera_Operation"));
		Assert.Contains("Panel_Single/Label_Text: Operation can be changed in the option", shown);
	}

	[Fact]
	public void CharacterListShowsSelectedStatsAndTapPlaysAction()
	{
		Session s = new Session();
		s.ToLobby();
		s.Do("click btn_ch_change", "wait 1");
		Assert.True(Active("CharListUI"));

		// Selecting a character the player does not own still previews it: it becomes the current
		// character and index 3, and the button offers to buy it.
		string shown = s.Do("click btn_char_3", "show");
		Assert.Contains("CharInfo/Label_Name: Lv1. Kasa", shown);
		Assert.Contains("CharInfo/Label_Damage: 90", shown);
		Assert.Contains("CharInfo/Label_NextDamage: 99", shown);
		Assert.Contains("CharPriceUI/Label_Price: 40,000", shown);
		Assert.Contains("Label_ch_SelctOrBuy: Buy\\ncharacter", shown);
		Assert.Equal("wizard_03(Clone)", Global.m_gCurrentCharacter.name);
		Assert.Equal(3, Global.m_iCurrentCharacterIndex);
		// The level-up price is read from the third CharSelect entry, which is the character just
		// tapped.
		Assert.Equal("700", GameObject.Find("MainManager").GetComponent<MainManager>().All_charSelect[2].lbl_LevelUp.text);

		s.Do("click btn_char_4");
		Assert.Equal(Cs_Localization.Instance.GetText(114), Text("CharInfo/Label_Feature"));

		// A tap on the screen centre plays the previewed character's push_skill animation and its
		// action sound.
		s.Do("tap 640 360");
		Assert.True(Global.m_gCurrentCharacter.GetComponentInChildren<Animation>().IsPlaying("push_skill"));
		Assert.Equal("knight_04_action01", Sound_Effect_Nine.Instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void BuyCharacterWithGoldUnlocksIt()
	{
		Session s = new Session();
		s.ToLobby();
		ExchangeGold(s);
		Assert.Equal(23000, UserInfo.Instance.MY_GOLD);

		string shown = s.Do("click btn_ch_change", "wait 1", "click btn_char_2", "click btn_ch_choice", "show");
		// The popup gives the name and the price of the character tapped second.
		Assert.Contains("Panel_Double/Label_Text: Do you seal Arco character?\\nIt needs 20,000 gold to release it", shown);
		shown = s.Do("click Panel_Double/btn_ok", "show");
		// 23,000 less the 20,000 price leaves 3,000, and the owned count rises to 2.
		Assert.Contains("MainManager/Label_Gold: 3,000", shown);
		Assert.Contains("Label_ch_SelctOrBuy: Select\\ncharacter", shown);
		Assert.Equal(3000, UserInfo.Instance.MY_GOLD);
		Assert.Equal(2, UserInfo.Instance.m_packet_GetCharacterList.TotalCount);
		CharSelect arco = GameObject.Find("MainManager").GetComponent<MainManager>().All_charSelect[1];
		Assert.Equal(CharSelect.CharState.UNLOCK, arco.e_charState);
		Assert.Equal("thumb_hunter_02", arco.g_UiThumb.spriteName);
	}

	[Fact]
	public void BuyPopupNamesCharacterAndPriceAndServerRefusesWithoutFunds()
	{
		Session s = new Session();
		s.ToLobby();
		// 10,000 gold is below the 20,000 price, so OK only offers to buy gold.
		string shown = s.Do("click btn_ch_change", "wait 1", "click btn_char_2", "click btn_ch_choice", "click Panel_Double/btn_ok", "show");
		Assert.Contains("Panel_Double/Label_Text: Not enough gold.\\nDo you want to buy gold?", shown);
		Assert.Equal(10000, UserInfo.Instance.MY_GOLD);

		shown = s.Do("click Panel_Double/btn_cancel", "wait 0.5", "click btn_char_4", "click btn_ch_choice", "show");
		// Cobi is priced in cubes: 50 are needed but 10 are held.
		Assert.Contains("Panel_Double/Label_Text: Do you seal Cobi character?\\nIt needs 50 cube to release it", shown);
		shown = s.Do("click Panel_Double/btn_ok", "show");
		Assert.Contains("Panel_Double/Label_Text: Not enough cube.\\nDo you want to buy cube?", shown);
		Assert.Equal(10, UserInfo.Instance.MY_CUBE);
		Assert.Equal(1, UserInfo.Instance.m_packet_GetCharacterList.TotalCount);
		// Neither refusal changes the funds, the owned count, or the lock.
		Assert.Equal(CharSelect.CharState.LOCK, GameObject.Find("MainManager").GetComponent<MainManager>().All_charSelect[3].e_charState);
	}

	[Fact]
	public void EquipOwnedCharacterKeepsItOnNextStart()
	{
		Session s = new Session();
		s.ToLobby();
		ExchangeGold(s);
		s.Do("click btn_ch_change", "wait 1", "click btn_char_2", "click btn_ch_choice", "click Panel_Double/btn_ok");
		// A second press of the choice button on a character that is now owned equips it, sends
		// EquipedCharacter, and closes the list.
		string sent = s.Do("click btn_ch_choice", "wait 1");
		Assert.Contains("EquipedCharacter Result:", sent);
		Assert.Equal(2, Global.PLAYER_EQUIP_INDEX);
		Assert.False(Active("CharListUI"));

		// A fresh session with the same PlayerId loads the equipped character from the server.
		new Session(s.PlayerId).ToLobby();
		Assert.Equal(2, Global.m_iCurrentCharacterIndex);
		Assert.Equal(2, Global.PLAYER_EQUIP_INDEX);
		Assert.Equal("hunter_02(Clone)", Global.m_gCurrentCharacter.name);
		Assert.Equal("Lv1. Arco", Text("CharInfo/Label_Name"));
	}

	[Fact]
	public void LevelUpRaisesLevelAndStatsForGold()
	{
		Session s = new Session();
		s.ToLobby();
		string shown = s.Do("click btn_levelup", "wait 1", "show");
		Assert.Contains("CharInfo/Label_Name: Lv2. Duran", shown);
		Assert.Contains("CharInfo/Label_Damage: 66", shown);
		Assert.Contains("CharInfo/Label_Hp: 530", shown);
		Assert.Contains("CharInfo/Label_NextDamage: 72", shown);
		Assert.Contains("LevelUpUI/btn_levelup/Label_LevelUpPrice: 600", shown);
		// 10,000 - 500 = 9,500, so level 2 cost 500, and the next price shows as 600.
		Assert.Contains("MainManager/Label_Gold: 9,500", shown);
		Assert.Equal(9500, UserInfo.Instance.MY_GOLD);
		// Index 0 of iCharacterLevel is the first character.
		Assert.Equal(2, GameInfo_Cs.Instance.iCharacterLevel[0]);

		// The first request is lost and times out; the retry levels up, and the panel shows it.
		shown = s.Through(Session.LosingFirst(), "click btn_levelup", "wait 1", "show");
		Assert.Contains("SetRequestRepeatCnt : 1", shown);
		Assert.Contains("CharInfo/Label_Name: Lv3. Duran", shown);
		Assert.Equal(3, GameInfo_Cs.Instance.iCharacterLevel[0]);
	}

	[Fact]
	public void LevelUpRefusedWithoutGoldAndNotSentAtMax()
	{
		Session s = new Session();
		s.ToLobby();
		// 10,000 gold pays levels 2 to 9 (8,240); level 10 costs 2,150.
		for (int i = 0; i < 8; i++) s.Do("click btn_levelup", "wait 0.5");
		Assert.Equal(9, GameInfo_Cs.Instance.iCharacterLevel[0]);
		string shown = s.Do("click btn_levelup", "wait 0.5", "show");
		Assert.Contains("Panel_Double/Label_Text: Not enough gold.\\nDo you want to buy gold?", shown);
		Assert.Contains("CharInfo/Label_Name: Lv9. Duran", shown);
		// 10,000 - 8,240 = 1,760, which is less than the 2,150 that level 10 costs.
		Assert.Equal(1760, UserInfo.Instance.MY_GOLD);

		// At the top level the panel shows Max and a tap sends nothing.
		UserInfo.Instance.m_packet_GetCharacterList.GetLst()[0].characterlv = Global.CharacterMaxLevel;
		s.Do("click btn_ch_change", "wait 1", "click btn_char_1");
		Assert.Equal("Max", Text("CharInfo/Label_NextDamage"));
		Assert.Equal("Lv20. Duran", Text("CharInfo/Label_Name"));
		// With the level at the maximum, the level-up press must send no CharacterLevelUp request.
		Assert.DoesNotContain("CharacterLevelUp Request", s.Do("button 14", "wait 1", "click btn_levelup", "wait 0.5"));
		Assert.Equal("Max", Text("LevelUpUI/btn_levelup/Label_LevelUpPrice"));
	}

	[Fact]
	public void ItemsToggleShowNameAndTotal()
	{
		Session s = new Session();
		s.ToLobby();
		string shown = s.Do("click btn_item_1", "show");
		Assert.Contains("ItemList/Label_ItemName: " + Cs_Localization.Instance.GetText(87), shown);
		Assert.Contains("ItemList/Label_ItemPrice: 800", shown);
		Assert.Contains("ItemList/Label_TotalPrice: 800", shown);
		Assert.Contains("ItemList/btn_item_1/check: on", shown);
		shown = s.Do("click btn_item_3", "show");
		Assert.Contains("ItemList/Label_ItemPrice: 960", shown);
		// The total adds the ticked prices: 800 + 960 = 1,760.
		Assert.Contains("ItemList/Label_TotalPrice: 1,760", shown);

		shown = s.Do("click btn_item_1", "show");
		Assert.Contains("ItemList/Label_ItemName: Please select items", shown);
		// Unticking item 1 leaves 960, and the name label goes back to the prompt.
		Assert.Contains("ItemList/Label_TotalPrice: 960", shown);
		Assert.DoesNotContain("ItemList/btn_item_1/check", shown);
		// The equip list holds store ids, and only item 3 is left in it.
		Assert.Equal(new object[] { UserInfo.Instance.STORE_ID_ITEM_03 }, ItemManager.arr_ItemEquip.ToArray());
		Assert.Equal(960, ItemManager.m_iCurrentEquipItemPrice);
	}

	[Fact]
	public void BackKeyClosesCharacterListThenAsksToQuit()
	{
		Session s = new Session();
		s.ToLobby();
		s.Do("click btn_ch_change", "wait 1", "click btn_char_3");
		// The back key closes the list and restores the equipped character, undoing the preview of
		// character 3.
		s.Do("key Escape", "wait 1");
		Assert.False(Active("CharListUI"));
		Assert.Equal(1, Global.m_iCurrentCharacterIndex);
		Assert.Equal("Lv1. Duran", Text("CharInfo/Label_Name"));

		// With no window left open, the back key asks whether to quit.
		string shown = s.Do("key Escape", "show");
		Assert.Contains("Panel_Double/Label_Text: Are you sure you want to quit?", shown);
	}
}
