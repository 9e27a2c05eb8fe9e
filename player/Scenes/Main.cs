// Scene "Main": the lobby. MainManager with the currency labels, the character list (seven CharSelect slots
// sharing one stats panel and one preview), the pre-run items, the nickname and control-type panels,
// the review prompt and the lobby's buttons; the windows come from MainWindows.cs.
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	static void SetUpMain()
	{
		Camera();
		// MainManager sits on a new root object, and the Gold and Cube labels start at "0" until
		// other code writes to them.
		GameObject mgr = Build.Obj("MainManager", null);
		MainManager mm = mgr.AddComponent<MainManager>();
		mm.lbl_Gold = Build.Label("Label_Gold", mgr, "0");
		mm.lbl_Jewel = Build.Label("Label_Cube", mgr, "0");

		// The preview stands under the camera: `tap 640 360` hits its collider.
		GameObject playerParent = Build.Obj("PlayerParent", null);
		playerParent.transform.position = new Vector3(0f, 1f, 0f);

		// The info panel has to exist before CharacterList runs, because CharacterList parents its
		// slots to info.listUi and puts labels on info.levelUp and info.choice.
		CharacterInfoPanel info = CharacterInfo();
		CharSelect[] slots = CharacterList(mm, info, playerParent);
		mm.All_charSelect = slots;
		// Slot 0 is the default selection, so Characters.json needs at least one entry; an empty
		// array makes slots[0] throw IndexOutOfRangeException.
		mm._charSelect = slots[0];
		mm.g_UiCh_Price = info.priceUi;
		// The price label and the currency sprite are children of CharPriceUI, which is built
		// inactive inside CharListUI, so they stay hidden until that panel is turned on.
		mm.lbl_UiCh_Price = Build.Label("Label_Price", info.priceUi, "0");
		mm.sprite_UiCh_Price = Build.Add<UISprite>("Sprite_Currency", info.priceUi);

		ButtonManager start = Build.Button(11, "btn_start", null);
		Build.Label("Label_Start", start.gameObject, "Start");
		ButtonManager boss = Build.Button(60, "btn_boss", null);
		boss.g_UiBossSelectMode = BossSelectPrefab();
		CharChange change = Build.Tappable<CharChange>("btn_ch_change", null);
		// This is a local position, and the button has no parent, so it ends up at world (0, -203,
		// 0).
		change.transform.localPosition = new Vector3(0f, -203f, 0f);
		change.g_UiCharListObject = info.listUi;
		change.g_GameStartBTN = start.gameObject;
		change.g_BossModeBTN = boss.gameObject;
		change.g_Ch_SelectBTN = info.choice.gameObject;
		change._charSelect = slots[0];
		// The change button and the choice button point at each other: change.g_Ch_SelectBTN is
		// the choice object and choice._charChange is the change component.
		info.choice._charChange = change;
		change.g_UiItemList = Items(mm);

		// NickNameUI starts inactive, and the register button, the input and the title built below
		// are all its children.
		mm.g_UiNickNameInput = Build.Obj("NickNameUI", null, false);
		// The first-run control-type choice is the options' control panel.
		mm.g_UiOperation = OptionControlUI().transform.Find("Camera_Operation").gameObject;
		NickNameRegister reg = Build.Tappable<NickNameRegister>("btn_register", mm.g_UiNickNameInput);
		reg.g_UIParent = mm.g_UiNickNameInput;
		reg.g_UiOperation = mm.g_UiOperation;
		reg.ipt_NicknameText = Build.Add<UIInput>("Input_NickName", mm.g_UiNickNameInput);
		UILabel nickTitle = Build.Label("Label_Title", mm.g_UiNickNameInput, string.Empty);

		// RankManager has to exist already; if it doesn't, GameObject.Find returns null and
		// reading .transform throws NullReferenceException.
		mm.g_UiRankInput = GameObject.Find("RankManager").transform.Find("RankInputUI").gameObject;
		mm.g_UiReview = Build.Obj("ReviewUI", null, false);
		// Buttons 42 and 43 each get a reference to the same ReviewUI window.
		Build.Button(42, "btn_review_ok", mm.g_UiReview).g_UiReview = mm.g_UiReview;
		Build.Button(43, "btn_review_cancel", mm.g_UiReview).g_UiReview = mm.g_UiReview;
		mm.g_UiReview_Confirm = Build.Obj("ReviewConfirmUI", null, false);
		Build.Tappable<WindowActiveFalse>("btn_close", mm.g_UiReview_Confirm).g_Window = mm.g_UiReview_Confirm;
		UILabel review = Build.Label("Label_Text", mm.g_UiReview, string.Empty);
		UILabel reviewDone = Build.Label("Label_Text", mm.g_UiReview_Confirm, string.Empty);
		// The closure captures the three labels and looks up texts 140, 184 and 185 only when
		// `after` is invoked, not while the scene is being built.
		after = delegate
		{
			nickTitle.text = Cs_Localization.Instance.GetText(140);
			review.text = Cs_Localization.Instance.GetText(184);
			reviewDone.text = Cs_Localization.Instance.GetText(185);
		};

		LobbyButtons(mm);
	}

	/// <summary>The stats panel and the character list's parts that all seven slots share.</summary>
	class CharacterInfoPanel
	{
		public GameObject listUi, priceUi, levelUpUi;
		public CharChoiceBTN choice;
		public LevelUpBTN levelUp;
	}

	static CharacterInfoPanel CharacterInfo()
	{
		CharacterInfoPanel p = new CharacterInfoPanel();
		p.listUi = Build.Obj("CharListUI", null, false);
		// A scale of (0.01, 0.01, 1) is applied to every child of the list, including the slot
		// buttons, the choice and back buttons, and the price panel.
		p.listUi.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		p.priceUi = Build.Obj("CharPriceUI", p.listUi, false);
		p.choice = Build.Tappable<CharChoiceBTN>("btn_ch_choice", p.listUi);
		Build.Button(14, "btn_ch_back", p.listUi);
		p.levelUpUi = Build.Obj("LevelUpUI", null);
		p.levelUp = Build.Tappable<LevelUpBTN>("btn_levelup", p.levelUpUi);
		// The level-up effect is a prefab reference kept on the button, not an object placed in
		// the scene.
		p.levelUp.g_LevelUpEffect = Build.Prefab("LevelUpEffect");
		return p;
	}

	/// <summary>Seven CharSelect slots (CharIndex = slot + 1, name, price and thumbnail from Characters.json)
	/// sharing the stats labels, check marks, preview prefabs and the buy/select label.</summary>
	static CharSelect[] CharacterList(MainManager mm, CharacterInfoPanel p, GameObject playerParent)
	{
		// The slot count is data.Length, and every per-slot array below uses that same length.
		JsonElement[] data = CharacterData();
		GameObject[] prefabs = CharacterPrefabs();
		GameObject stats = Build.Obj("CharInfo", null);
		UILabel name = Build.Label("Label_Name", stats, string.Empty);
		UILabel damage = Build.Label("Label_Damage", stats, string.Empty);
		UILabel hp = Build.Label("Label_Hp", stats, string.Empty);
		UILabel speed = Build.Label("Label_AttackSpeed", stats, string.Empty);
		UILabel nextDamage = Build.Label("Label_NextDamage", stats, string.Empty);
		UILabel nextHp = Build.Label("Label_NextHp", stats, string.Empty);
		UILabel nextSpeed = Build.Label("Label_NextAttackSpeed", stats, string.Empty);
		UILabel feature = Build.Label("Label_Feature", stats, string.Empty);
		UILabel featureTitle = Build.Label("Label_FeatureTitle", stats, string.Empty);
		UILabel featureTitle2 = Build.Label("Label_FeatureTitle2", stats, string.Empty);
		UISprite featureIcon = Build.Add<UISprite>("Sprite_Feature", stats);
		// The level-up price label belongs to the level-up button, but every slot writes to it
		// through lbl_LevelUp.
		UILabel levelUpPrice = Build.Label("Label_LevelUpPrice", p.levelUp.gameObject, string.Empty);
		GameObject lockInfo = Build.Obj("LockInfoUI", null, false);
		UILabel buyText = Build.Label("Label_ch_SelctOrBuy", p.choice.gameObject, string.Empty);

		CharSelect[] slots = new CharSelect[data.Length];
		GameObject[] check = new GameObject[data.Length];
		GameObject[] confirm = new GameObject[data.Length];
		GameObject[] charging = new GameObject[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			// Slots are 1-based: when i is 0 the button is "btn_char_1" and its CharIndex is 1.
			CharSelect s = Build.Tappable<CharSelect>("btn_char_" + (i + 1), p.listUi);
			s.CharIndex = i + 1;
			// GetProperty throws KeyNotFoundException if a key is missing, and GetInt32 throws if
			// Character_Price isn't an integer, so one bad entry stops the whole scene build.
			s.CharacterName = data[i].GetProperty("CharacterName").GetString();
			s.Character_Price = data[i].GetProperty("Character_Price").GetInt32();
			s.ThumbNail_Name = data[i].GetProperty("ThumbNail_Name").GetString();
			s.g_UiThumb = Build.Add<UISprite>("Thumb", s.gameObject);
			check[i] = Mark("check", s.gameObject, "selected");
			confirm[i] = Mark("confirm", s.gameObject, "equipped");
			// Each slot gets one inactive ChargingInfo object under the shared CharInfo panel, not
			// under its own button.
			charging[i] = Build.Obj("ChargingInfo_" + (i + 1), stats, false);
			// Every slot receives the same three array instances. Later slots fill their entries
			// in later iterations, so once the loop ends each slot can see every slot's marks.
			s.g_Check = check;
			s.g_Check_Confirm = confirm;
			s.g_Charging_Info = charging;
			s.g_Player = prefabs;
			s.PlayerParent = playerParent;
			s.g_UiLevelUp = p.levelUpUi;
			s.g_UiLockInfo = lockInfo;
			s.g_FeatureIcon = featureIcon;
			s.lbl_BuyText = buyText;
			s.lbl_Name = name;
			s.lbl_Damage = damage;
			s.lbl_Hp = hp;
			s.lbl_AttackSpeed = speed;
			s.lbl_LevelUp = levelUpPrice;
			s.lbl_NextDamage = nextDamage;
			s.lbl_NextHp = nextHp;
			s.lbl_NextAttackSpeed = nextSpeed;
			s.lbl_Char_Feature = feature;
			s.lbl_FeatureTitle = featureTitle;
			s.lbl_FeatureTitle2 = featureTitle2;
			s._mainManager = mm;
			slots[i] = s;
		}
		// The choice button starts on slot 0 and also holds the full array; the level-up button
		// holds only the array.
		p.choice._charSelect = slots[0];
		p.choice._AllCharSelect = slots;
		p.levelUp._charSelect = slots;
		p.levelUp._mainManager = mm;
		return slots;
	}

	/// <summary>The item list: ItemManager with its labels and seven ItemSelect toggles (ItemIndex 1-7).</summary>
	static GameObject Items(MainManager mm)
	{
		GameObject list = Build.Obj("ItemList", null);
		ItemManager im = list.AddComponent<ItemManager>();
		im._mainManager = mm;
		im.lbl_MaxPrice = Build.Label("Label_TotalPrice", list, string.Empty);
		im.lbl_ItemName = Build.Label("Label_ItemName", list, string.Empty);
		im.lbl_ItemPrice = Build.Label("Label_ItemPrice", list, string.Empty);
		im.lbl_ItemDetail = Build.Label("Label_ItemDetail", list, string.Empty);
		// Both arrays are sized by Global.MaxItemCount, but the lines after the loop read indexes
		// 0 to 6, so MaxItemCount must be at least 7.
		GameObject[] check = new GameObject[global::Global.MaxItemCount];
		UILabel[] prices = new UILabel[global::Global.MaxItemCount];
		for (int i = 0; i < global::Global.MaxItemCount; i++)
		{
			ItemSelect item = Build.Tappable<ItemSelect>("btn_item_" + (i + 1), list);
			item.ItemIndex = i + 1;
			item._itemManager = im;
			item._mainManager = mm;
			// The shared check array is handed out before its entry is filled. That works because
			// check[i] is written into the same array instance on the next line.
			item.g_Check = check;
			check[i] = Mark("check", item.gameObject, "on");
			prices[i] = Build.Label("Label_Price", item.gameObject, string.Empty);
		}
		// The first seven price labels are copied into ItemManager's named fields; any label past
		// index 6 is built but has no field.
		im.lbl_ItemPrice_01 = prices[0];
		im.lbl_ItemPrice_02 = prices[1];
		im.lbl_ItemPrice_03 = prices[2];
		im.lbl_ItemPrice_04 = prices[3];
		im.lbl_ItemPrice_05 = prices[4];
		im.lbl_ItemPrice_06 = prices[5];
		im.lbl_ItemPrice_07 = prices[6];
		return list;
	}

	/// <summary>An inactive check mark; its label shows in `show` while it is on.</summary>
	static GameObject Mark(string name, GameObject parent, string text)
	{
		// Mark creates the label and then deactivates its GameObject, so callers get a mark that
		// starts hidden.
		GameObject mark = Build.Label(name, parent, text).gameObject;
		mark.SetActive(false);
		return mark;
	}

	/// <summary>The lobby's ButtonManager buttons and the windows and prefabs they open.</summary>
	static void LobbyButtons(MainManager mm)
	{
		Build.Button(1, "btn_exit", null);
		Build.Button(3, "btn_option", null).g_UiOption = OptionPrefab();
		ButtonManager roulette = Build.Button(4, "btn_roulette", null);
		roulette.g_UiRoulette = RoulettePrefab();
		// The "New" mark is one object, referenced by both MainManager and the roulette button.
		mm.g_RouletteNew = Mark("Roulette_New", roulette.gameObject, "New");
		roulette.g_RouletteNew = mm.g_RouletteNew;
		// ShopWindow creates its own ShopManager root, and only the ShopUI child is kept. Buttons
		// 12 and 13 both open that single window.
		GameObject shopUi = ShopWindow().transform.Find("ShopUI").gameObject;
		Build.Button(12, "btn_gold", null).g_UiShop = shopUi;
		Build.Button(13, "btn_cube", null).g_UiShop = shopUi;
		Build.Button(17, "btn_mode", null).g_UiGameModeSelect = Build.Prefab("GameModeSelectUI");
		Build.Button(26, "btn_achievements", null);
		// MainManager keeps the whole button GameObject, not its ButtonManager component.
		mm.g_KaKaoICOn = Build.Button(28, "btn_kakao", null).gameObject;
		Build.Button(30, "btn_rank", null).g_UiRank = RankUI();
		Build.Button(39, "btn_facebook", null);
		Build.Button(65, "btn_tutorial", null).g_UiOriginalTutorial = TutorialPrefab("TutorialUI");
		Build.Button(66, "btn_tutorial_boss", null).g_UiBossTutorial = TutorialPrefab("Tutorial_BossUI");
		// Button 77 gets an extra UIButton component, added on top of what Build.Button creates.
		Build.Button(77, "btn_unityads", null).gameObject.AddComponent<UIButton>();
		Build.Button(99, "btn_free", null).g_UiFreeShop = FreeWindow();
	}
}
