/*
 * Routes every button click in the game's UI to one action, chosen by an integer code set on each
 * button instance. Clicks arrive through OnClick, which passes ButtonIndex to SetClick. SetClick
 * switches over that value and calls shared singletons (sound, popups, ads, store and game web
 * requests, user info) or opens and closes UI objects assigned in the inspector. The start buttons
 * share one order of steps: check the selected character, take gold for equipped items, send a
 * store purchase for those items (giving the gold back if it fails), send GameStart, then load the
 * play scene. Static state such as m_iBossEnterFlag and the ShopManager and Game_Boss fields
 * carries choices from here to other scenes and popups.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// One component type serves every button. Each button instance differs only in ButtonIndex and in
/// which inspector references it fills, and a case that uses an unassigned reference throws a
/// NullReferenceException.
/// </summary>
public class ButtonManager : MonoBehaviour {
	/// <summary>
	/// Set per button in the inspector and compared with ButtonKind values cast to int. A value
	/// that matches no case makes both SetClick and OnEnable do nothing.
	/// </summary>
	public int ButtonIndex;
    /// <summary>
    /// Since the enum is private, buttons hold plain integers, so the inspector must use these
    /// numbers. The values are not contiguous; shop items sit in blocks of one hundred, and
    /// OPTION_OPERATION and CLOSE_OPERATION are declared out of numeric order, which has no effect
    /// because only the values are matched.
    /// </summary>
    private enum ButtonKind
    {
        ExitBTN = 1,            //메인화면 게임종료버튼
        ResetBTN = 2,           //메인화면 게임시작버튼
        OptionBTN = 3,
        RouletteBTN = 4,

		Intro_GameStart	= 10,
		GameStart = 11,
		Main_GoldBTN = 12,
		Main_JewelBTN = 13,
		Main_ItemBack = 14,
		Prologue_Next = 15,
		Intro_GoogleLogin = 16,
		MAIN_MODE_SELCT = 17,
		ResultConfirm = 21,
		InGamePause = 22,
		InGameContinue = 23,
		InGameBack = 24,
		InGameOption = 25,
        MAIN_ACHIEVEMENTS = 26, 
		ACH_TEST = 27,    
		INVITE_KAKAO_FRIEND = 28,    
		RankBtn = 30,
		Option_BGM_ON_BTN = 31,
		Option_BGM_OFF_BTN = 32,
		Option_EFF_ON_BTN = 33,
		Option_EFF_OFF_BTN = 34,
		Option_PUSH_ON_BTN = 35,
		Option_PUSH_OFF_BTN = 36,
        Option_FACEBOOK = 39,
        OPTION_OPERATION = 45,
        CLOSE_OPERATION = 46,
        Continue_Confirm = 40,
        Continue_Cancel = 41,
        REVIEW_CONFIRM = 42,
        REVIEW_CANCEL = 43,
        TEMP_BOSS = 44,
        RANK_TAP_NOMAL = 50,
        RANK_TAP_BOSS = 51,
		RANK_TAP_BOSS_01 = 52,
		RANK_TAP_BOSS_02 = 53,
		RANK_TAP_BOSS_03 = 54,
		BOSS_MODE_BTN = 60,
		BOSS_MODE_START_01 = 61,
		BOSS_MODE_START_02 = 62,
		BOSS_MODE_START_03 = 63, 
		RE_TUTORIAL_ORIGINAL = 65,
		RE_TUTORIAL_BOSS = 66,
        UNITY_ADS = 77,

        MAIN_FREE = 99,
        MAIN_FREE_01 = 100,

        GOLDBUY_01 = 101,
        GOLDBUY_02 = 102,
        GOLDBUY_03 = 103,
        GOLDBUY_04 = 104,
        JEWELBUY_01 = 201,
        JEWELBUY_02 = 202,
        JEWELBUY_03 = 203,
        JEWELBUY_04 = 204,

        PACKAGE_BUY_01 = 301,
        PACKAGE_BUY_02 = 302,
        PACKAGE_BUY_03 = 303,
        PACKAGE_BUY_04 = 304,
        
        ADCOLONY_BTN = 501,
        VUNGLE_BTN = 502,
        UNITYADS_BTN = 503,
        ADCOLONY_V4VC_BTN = 504,
    }

    /// <summary>
    /// Static, so every ButtonManager shares one copy and it survives scene loads. The three
    /// BOSS_MODE_START cases refuse to run while it is 1 or more and raise it after a successful
    /// start. This class never sets it back to zero.
    /// </summary>
    public static int m_iBossEnterFlag = 0;
    
	/// <summary>
	/// Closed by CLOSE_OPERATION.
	/// </summary>
	public GameObject g_Window;
	/// <summary>
	/// Opened by the gold and jewel shop buttons. Its parent must carry a ShopManager, because
	/// those cases fetch it with GetComponent and call it directly.
	/// </summary>
	public GameObject g_UiShop;
	public GameObject g_Pause;
    /// <summary>
    /// May be left empty; RankBtn then searches the scene by name instead.
    /// </summary>
    public GameObject g_UiRank;
	/// <summary>
	/// Prefabs used as templates for Instantiate by their cases; the instances are never the
	/// prefabs themselves.
	/// </summary>
	public GameObject g_UiOption;
	public GameObject g_UiRoulette;
    public GameObject g_UiContinue;
    public GameObject g_UiReview;
	public GameObject g_UiGameModeSelect;
	public GameObject g_UiBossSelectMode;
	/// <summary>
	/// The two tab highlights and four ranking panels are toggled together by the RANK_TAP cases,
	/// so that exactly one panel is shown.
	/// </summary>
	public GameObject g_RankTapNomal_Act;
	public GameObject g_RankTapBoss_Act;
	public GameObject g_RankTapNomal_Panel;
	public GameObject g_RankTapBoss_01_Panel;
	public GameObject g_RankTapBoss_02_Panel;
	public GameObject g_RankTapBoss_03_Panel;
	public GameObject g_UiOriginalTutorial;
	public GameObject g_UiBossTutorial;
    public GameObject g_RouletteNew;
    public GameObject g_UiFreeShop;

    public Game _game;
    /// <summary>
    /// Used only by Main_ItemBack.
    /// </summary>
    public CharChange _charChange;

    /// <summary>
    /// Holds the latest option or roulette window created by this instance; each new window
    /// overwrites the reference.
    /// </summary>
    private GameObject CurrentWindow;
    /// <summary>
    /// Looked up at click time by Continue_Cancel and REVIEW_CONFIRM, not cached at startup.
    /// </summary>
    private Character _char;
    private MainManager _main;

    /// <summary>
    /// Blocks repeated Intro_GameStart taps: only the tap that finds 0 loads the Main scene.
    /// </summary>
    private int StartFlag;

    //중복체크
    void Start()
    {
        // Start runs once per component, so a fresh instance, for example after the intro scene is
        // loaded again, accepts one more tap.
        StartFlag = 0;
    }


    /// <summary>
    /// Unity message called by name on click; it forwards this instance's code, and other code can
    /// call SetClick with any code directly.
    /// </summary>
    void OnClick()
    {
        SetClick(ButtonIndex);
    }

	/// <summary>
	/// OnEnable runs each time the object becomes active, so the button's state is checked again
	/// whenever its panel opens, not only once.
	/// </summary>
	void OnEnable()
	{
		// Only OPTION_OPERATION reacts; it is disabled while the game type is BOSS_MODE or
		// NOMAL_MODE and enabled for any other type.
		switch (ButtonIndex) {
			case (int)ButtonManager.ButtonKind.OPTION_OPERATION : 
				if (GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE
					|| GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE)
					Utility.ButtonDisable (this.gameObject);
				else 
					Utility.ButtonEnable (this.gameObject);
				break;
		}
	}


    /// <summary>
    /// Runs one action per code. Most cases play the "Click02" effect first. Cases that end with
    /// return leave the method early, with no further change.
    /// </summary>
    public void SetClick(int buttonIndex)
    {
        switch (buttonIndex)
        {
            // The four ad codes call their provider on AdManager directly, with no click sound and
            // no checks.
            case (int)ButtonManager.ButtonKind.ADCOLONY_BTN:
                AdManager.Instance.ShowAdColony();
                break;

            case (int)ButtonManager.ButtonKind.VUNGLE_BTN:
                AdManager.Instance.ShowVungle();
                break;

            case (int)ButtonManager.ButtonKind.UNITYADS_BTN:
                AdManager.Instance.ShowUnityAds();			
                break;

            case (int)ButtonManager.ButtonKind.ADCOLONY_V4VC_BTN:
                AdManager.Instance.ShowAdColony_V4VC();
                break;               

            // The level loads asynchronously, so code after this call keeps running in the current
            // scene for some frames.
            case (int)ButtonManager.ButtonKind.ResetBTN:         //start게임스타트버튼
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                Application.LoadLevelAsync("Game");
                break;

            case (int)ButtonManager.ButtonKind.Prologue_Next:
                // Set before the load starts, so the value is already 1 when the Intro scene's
                // scripts run.
                PrologueManager.PROLOGUE_CHECK = 1;
                Application.LoadLevelAsync("Intro");
                break;

            case (int)ButtonManager.ButtonKind.GameStart:       //game게임스타트버튼
                // The sound plays before the checks below, so even a rejected tap is heard.
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				
				// A character index of 0 or less ends the click silently, before any gold is
				// taken.
				if (Global.m_iCurrentCharacterIndex <= 0)
					return;
				
				// Gold is taken before the store request so that the request can be undone. For
				// example, price 300 and gold 1000 leave 700; price 300 and gold 200 show the
				// LACK_OF_GOLD popup and leave gold at 200.
				if (ItemManager.m_iCurrentEquipItemPrice <= UserInfo.Instance.MY_GOLD)
					UserInfo.Instance.MY_GOLD -= ItemManager.m_iCurrentEquipItemPrice;
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LACK_OF_GOLD, true);
					return;
				}
					
				
				// Builds a comma-separated ID list. The first item replaces any earlier list and
				// later items append. Items [5, 12] give "5,12". With no equipped items, no store
				// request is sent and the old list stays in the packet.
				if (ItemManager.arr_ItemEquip.Count > 0) {
					for (int i=0; i < ItemManager.arr_ItemEquip.Count;i++) {
						if (i==0) {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList = ItemManager.arr_ItemEquip[i].ToString();
						}
						else {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList += "," + ItemManager.arr_ItemEquip[i].ToString();
						}
					}
					// A false result from the store request gives the gold back and stops the run
					// before GameStart is sent.
					if (!WebLink_Store.Instance.StorePurchaseMulti()) {
						UserInfo.Instance.MY_GOLD += ItemManager.m_iCurrentEquipItemPrice;
						return;
					}
				}

				// The character UID is written into the shared packet before the GameStart
				// request.
				UserInfo.Instance.m_packet_GameStart.input_CharacterUID = Global.m_iCurrentCharacterIndex;
				WebLink_Game.Instance.GameStart();
				// The indicator shows at once, and PlayScene loads "Game" after a delay of 1.5.
				// Because the coroutine is started on this component, Unity stops it if this
				// GameObject is deactivated or destroyed first.
				GameInfo_Cs.Instance.ShowIndigator();
				StartCoroutine(GameInfo_Cs.Instance.PlayScene(1.5f, "Game"));
                break;

			case (int)ButtonManager.ButtonKind.MAIN_MODE_SELCT :
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				// Creates a new copy on every tap at a fixed world position; earlier copies are
				// not removed here.
				Instantiate (g_UiGameModeSelect, new Vector3 (200f,30f,30f), Quaternion.identity);
				break;

			case (int)ButtonManager.ButtonKind.BOSS_MODE_BTN :
				// Other sound effects are switched off before the boss selection opens.
				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				Instantiate(g_UiBossSelectMode, new Vector3(400f, 30f, 30f), Quaternion.identity);
				break;

			// The checks run in this order: character, entry flag, gold, store purchase. A failed
			// purchase gives the gold back and leaves the flag unchanged.
			case (int)ButtonManager.ButtonKind.BOSS_MODE_START_01 :
				if(Global.m_iCurrentCharacterIndex <= 0)
				return;
				if( m_iBossEnterFlag >= 1 )
				return;
				if (ItemManager.m_iCurrentEquipItemPrice <= UserInfo.Instance.MY_GOLD)
				UserInfo.Instance.MY_GOLD -= ItemManager.m_iCurrentEquipItemPrice;
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LACK_OF_GOLD, true);
					return;
				}
				if (ItemManager.arr_ItemEquip.Count > 0) {
					for (int i=0; i < ItemManager.arr_ItemEquip.Count;i++) {
						if (i==0) {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList = ItemManager.arr_ItemEquip[i].ToString();
						}
						else {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList += "," + ItemManager.arr_ItemEquip[i].ToString();
						}
					}
					if (!WebLink_Store.Instance.StorePurchaseMulti()) {
						UserInfo.Instance.MY_GOLD += ItemManager.m_iCurrentEquipItemPrice;
						return;
					}
				}
				// Raised only after every check has passed, so a second tap during the 1.5 delay
				// is stopped by the flag check above.
				m_iBossEnterFlag++;
				UserInfo.Instance.m_packet_GameStart.input_CharacterUID = Global.m_iCurrentCharacterIndex;
				WebLink_Game.Instance.GameStart();
				// These static values are set before the scene loads, so the boss scene can read
				// which stage and game ID were chosen.
				Game_Boss.m_iSelectBossIndex = 1;
				Game_Boss.m_iInputBossGameID = Game_Boss.m_iGameID_BOSS_01;
				GameInfo_Cs.Instance.ShowIndigator();
				// Unlike GameStart, the sound plays only after all checks pass, so a rejected boss
				// tap is silent.
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				StartCoroutine(GameInfo_Cs.Instance.PlayScene(1.5f, "Game_Boss"));
				break;

			case (int)ButtonManager.ButtonKind.BOSS_MODE_START_02 :
				
				// Stage 2 needs a ClearStep of at least 2. With ClearStep 1, popup 60 appears and
				// nothing is charged, because this check comes before the gold step.
				if (UserInfo.Instance.m_packet_ChkBossStep.ClearStep < 2) {
					PopupManager.Instance.ShowPopup(60, false);
					return;
				}
				
				if(Global.m_iCurrentCharacterIndex <= 0)
				return;
				if( m_iBossEnterFlag >= 1 )
				return;
				if (ItemManager.m_iCurrentEquipItemPrice <= UserInfo.Instance.MY_GOLD)
				UserInfo.Instance.MY_GOLD -= ItemManager.m_iCurrentEquipItemPrice;
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LACK_OF_GOLD, true);
					return;
				}
				if (ItemManager.arr_ItemEquip.Count > 0) {
					for (int i=0; i < ItemManager.arr_ItemEquip.Count;i++) {
						if (i==0) {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList = ItemManager.arr_ItemEquip[i].ToString();
						}
						else {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList += "," + ItemManager.arr_ItemEquip[i].ToString();
						}
					}
					if (!WebLink_Store.Instance.StorePurchaseMulti()) {
						UserInfo.Instance.MY_GOLD += ItemManager.m_iCurrentEquipItemPrice;
						return;
					}
				}
				m_iBossEnterFlag++;
				UserInfo.Instance.m_packet_GameStart.input_CharacterUID = Global.m_iCurrentCharacterIndex;
				WebLink_Game.Instance.GameStart();
				Game_Boss.m_iSelectBossIndex = 2;
				Game_Boss.m_iInputBossGameID = Game_Boss.m_iGameID_BOSS_02;
				GameInfo_Cs.Instance.ShowIndigator();
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				StartCoroutine(GameInfo_Cs.Instance.PlayScene(1.5f, "Game_Boss"));
				break;
			case (int)ButtonManager.ButtonKind.BOSS_MODE_START_03 :
				
				// Stage 3 needs a ClearStep of at least 3. ClearStep 2 stops here with popup 60
				// and no charge.
				if (UserInfo.Instance.m_packet_ChkBossStep.ClearStep < 3) {
					PopupManager.Instance.ShowPopup(60, false);
					return;
				}
				
				if(Global.m_iCurrentCharacterIndex <= 0)
				return;
				if( m_iBossEnterFlag >= 1 )
				return;
				if (ItemManager.m_iCurrentEquipItemPrice <= UserInfo.Instance.MY_GOLD)
				UserInfo.Instance.MY_GOLD -= ItemManager.m_iCurrentEquipItemPrice;
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LACK_OF_GOLD, true);
					return;
				}
				if (ItemManager.arr_ItemEquip.Count > 0) {
					for (int i=0; i < ItemManager.arr_ItemEquip.Count;i++) {
						if (i==0) {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList = ItemManager.arr_ItemEquip[i].ToString();
						}
						else {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList += "," + ItemManager.arr_ItemEquip[i].ToString();
						}
					}
					if (!WebLink_Store.Instance.StorePurchaseMulti()) {
						UserInfo.Instance.MY_GOLD += ItemManager.m_iCurrentEquipItemPrice;
						return;
					}
				}
				m_iBossEnterFlag++;
				UserInfo.Instance.m_packet_GameStart.input_CharacterUID = Global.m_iCurrentCharacterIndex;
				WebLink_Game.Instance.GameStart();
				Game_Boss.m_iSelectBossIndex = 3;
				Game_Boss.m_iInputBossGameID = Game_Boss.m_iGameID_BOSS_03;
				GameInfo_Cs.Instance.ShowIndigator();
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				StartCoroutine(GameInfo_Cs.Instance.PlayScene(1.5f, "Game_Boss"));
				break;

            case (int)ButtonManager.ButtonKind.Intro_GameStart:        //Intro게임스타트버튼
				// The flag and the async load together make sure that several quick taps on this
				// button send only one Main load.
				if (StartFlag == 0) {
					StartFlag++;

					Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT ("Title_Start");
        	        Application.LoadLevelAsync("Main");
				}

				break;
			case (int)ButtonManager.ButtonKind.Intro_GoogleLogin:
				Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("Title_Start");
				// Activate installs Play Games as the Social platform that the Social.localUser
				// calls use. The login result is only logged, and no state is kept here.
				PlayGamesPlatform.DebugLogEnabled = true;
				PlayGamesPlatform.Activate();
				Social.localUser.Authenticate((bool success) => {
					if (success)
					{
						Debug.Log("Authentication successful");
					}
					else
					{
						Debug.Log("Authentication failed");
					}
				});
							
				break;
            case (int)ButtonManager.ButtonKind.MAIN_ACHIEVEMENTS:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // When already signed in, this shows the achievements UI. Otherwise it only signs
                // in and stores the player's ID, and the UI appears on a later tap.
                if(Social.localUser.authenticated)
                    Social.ShowAchievementsUI();
                else
                {
                    Social.localUser.Authenticate((bool success) => {
                        if (success)
                        {
                            Debug.Log("Authentication successful");
                            UserInfo.Instance.GOOGLE_ID = Social.localUser.id;
                        }
                        else
                        {
                            Debug.Log("Authentication failed");
                        }
                    });
                }
                break;
            case (int)ButtonManager.ButtonKind.ACH_TEST:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                break;
            
            // The button is disabled first so it cannot be tapped again while an ad is being
            // chosen.
            case (int)ButtonManager.ButtonKind.UNITY_ADS:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                Utility.ButtonDisable(this.gameObject);
                // ShowAds(1) picks the provider: 1, 2 and 3 map to the three calls below, and any
                // other result shows no ad. Each comparison calls ShowAds(1) again.
                if (AdManager.Instance.ShowAds(1) == 1)
                    AdManager.Instance.ShowAdColony_V4VC();
                else if (AdManager.Instance.ShowAds(1) == 2)
                    AdManager.Instance.ShowUnityAds();
                else if (AdManager.Instance.ShowAds(1) == 3)
                    AdManager.Instance.ShowVungle();
                break;

            case (int)ButtonManager.ButtonKind.INVITE_KAKAO_FRIEND:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Hands the friend invite to AndroidManager and keeps no result.
                AndroidManager.Instance._InviteKaKaoFriend();
                break;

			case (int)ButtonManager.ButtonKind.Main_GoldBTN:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Shop");	
				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
				// The shop object is activated first, then its parent's ShopManager opens the gold
				// tab. The jewel button does the same with the jewel tab.
				g_UiShop.SetActive(true);
				g_UiShop.transform.parent.gameObject.GetComponent<ShopManager>().GoldEnable();
				break;

			case (int)ButtonManager.ButtonKind.Main_JewelBTN :
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Shop");	
				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
                g_UiShop.SetActive(true);
				g_UiShop.transform.parent.gameObject.GetComponent<ShopManager>().JewelEnable();
				break;

            case (int)ButtonManager.ButtonKind.ExitBTN:    //exit게임종료버튼
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Application.Quit has no effect when the game runs inside the Unity editor.
                Application.Quit();
                break;
            case (int)ButtonManager.ButtonKind.ResultConfirm:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                GameInfo_Cs.Instance.ShowIndigator();
                // Returns to Main with the same indicator and delayed load as the start buttons.
                StartCoroutine(GameInfo_Cs.Instance.PlayScene(1.5f,"Main"));
                break;
            case (int)ButtonManager.ButtonKind.InGamePause:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // The pause window opens before the game is paused. InGameContinue unpauses first
                // and then hides the window.
                g_Pause.SetActive(true);
                GameInfo_Cs.Instance.OnPause();
                break;
            case (int)ButtonManager.ButtonKind.InGameContinue:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                GameInfo_Cs.Instance.OffPause();
                g_Pause.SetActive(false);
                break;
            case (int)ButtonManager.ButtonKind.InGameBack:
                // The game is unpaused before the Main load is started. There is no click sound
                // here.
                GameInfo_Cs.Instance.OffPause();
                Application.LoadLevelAsync("Main");
                break;

			case (int)ButtonManager.ButtonKind.RE_TUTORIAL_ORIGINAL :
				// A new tutorial copy is made on every tap, each at its own fixed position.
				Instantiate(g_UiOriginalTutorial, new Vector3(200f, -300f, 300f), Quaternion.identity);
				break;

			case (int)ButtonManager.ButtonKind.RE_TUTORIAL_BOSS :
				Instantiate(g_UiBossTutorial, new Vector3(200f, -350f, 300f), Quaternion.identity);
				break;


            case (int)ButtonManager.ButtonKind.RankBtn:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // The search needs an object named "RankManager" with a direct child "RankUI". If
                // either is missing, the call throws.
                if (g_UiRank != null)
                    g_UiRank.SetActive(true);
                else
                    GameObject.Find("RankManager").transform.FindChild("RankUI").gameObject.SetActive(true);
				
				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();

                break;
            case (int)ButtonManager.ButtonKind.OptionBTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // The copy has no parent, so setting localPosition puts it at that world position.
                CurrentWindow = Instantiate(g_UiOption) as GameObject;
 				CurrentWindow.transform.localPosition = new Vector3(100f, 100f, 0f);

				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
                break;
            case (int)ButtonManager.ButtonKind.RouletteBTN:
				Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
                
                // Hides the g_RouletteNew object before the roulette window opens.
                g_RouletteNew.SetActive(false);
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");

                CurrentWindow = Instantiate(g_UiRoulette) as GameObject;
                CurrentWindow.transform.localPosition = new Vector3(100f, 100f, 0f);
                break;

			case (int)ButtonManager.ButtonKind.MAIN_FREE :
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				g_UiFreeShop.SetActive(true);
				break;

			case (int)ButtonManager.ButtonKind.MAIN_FREE_01 :
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				// A result above 0 needs no further action here. A result of 0 or less shows the
				// OTHER_ERROR popup.
				if (AdManager.Instance.ShowAds(0) > 0) {
				}
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.OTHER_ERROR, false);
				}
				break;


			// The four gold purchases differ only in their suffix. Each stores the cube cost and
			// gold amount in ShopManager's static fields, opens the confirmation popup and writes
			// the store ID into the purchase packet. Nothing is bought here, and the values stay
			// set for whatever handles the popup.
			case (int)ButtonManager.ButtonKind.GOLDBUY_01 : //게임 내 금화구매 
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyGold_JewelValue_01;
				ShopManager.m_iGoldCount = ShopManager.BuyGoldValue_01;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.CUBEEXCHAGOLD_CHECK, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_GOLD_01;
				break;
			case (int)ButtonManager.ButtonKind.GOLDBUY_02:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyGold_JewelValue_02;
				ShopManager.m_iGoldCount = ShopManager.BuyGoldValue_02;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.CUBEEXCHAGOLD_CHECK, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_GOLD_02;
				break;
			case (int)ButtonManager.ButtonKind.GOLDBUY_03:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyGold_JewelValue_03;
				ShopManager.m_iGoldCount = ShopManager.BuyGoldValue_03;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.CUBEEXCHAGOLD_CHECK, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_GOLD_03;
				break;
			case (int)ButtonManager.ButtonKind.GOLDBUY_04:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyGold_JewelValue_04;
				ShopManager.m_iGoldCount = ShopManager.BuyGoldValue_04;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.CUBEEXCHAGOLD_CHECK, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_GOLD_04;
				break;

			// Jewel purchases set the cube count and an in-app product code instead of a store ID,
			// and they open a different confirmation popup.
			case (int)ButtonManager.ButtonKind.JEWELBUY_01:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyCube_JewelValue_01;
				ShopManager.m_szCurrentCashItem = ShopManager.INAPP_CODE_CUBE_10;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.REAL_PAYMENT_CHECK, true);
				break;
			case (int)ButtonManager.ButtonKind.JEWELBUY_02:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyCube_JewelValue_02;
				ShopManager.m_szCurrentCashItem = ShopManager.INAPP_CODE_CUBE_30;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.REAL_PAYMENT_CHECK, true);
				break;
			case (int)ButtonManager.ButtonKind.JEWELBUY_03:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyCube_JewelValue_03;
				ShopManager.m_szCurrentCashItem = ShopManager.INAPP_CODE_CUBE_50;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.REAL_PAYMENT_CHECK, true);
				break;
			case (int)ButtonManager.ButtonKind.JEWELBUY_04:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				ShopManager.m_iCubeCount = ShopManager.BuyCube_JewelValue_04;
				ShopManager.m_szCurrentCashItem = ShopManager.INAPP_CODE_CUBE_100;
				PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.REAL_PAYMENT_CHECK, true);
				break;



			// Packages 1 to 4 check bHaveCharacterChk at index 0 to 3. If that character is
			// already owned, popup 51 appears and the store ID stays as it was; otherwise popup 50
			// appears and the package's store ID is stored.
			case (int)ButtonManager.ButtonKind.PACKAGE_BUY_01:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				if (UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[0]) {
					PopupManager.Instance.ShowPopup(51, false);
					return;
				}
				PopupManager.Instance.ShowPopup(50, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_PACKAGE_01;
				break;
			case (int)ButtonManager.ButtonKind.PACKAGE_BUY_02:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				if (UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[1]) {
					PopupManager.Instance.ShowPopup(51, false);
					return;
				}
				PopupManager.Instance.ShowPopup(50, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_PACKAGE_02;
				break;
			case (int)ButtonManager.ButtonKind.PACKAGE_BUY_03:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				if (UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[2]) {
					PopupManager.Instance.ShowPopup(51, false);
					return;
				}
				PopupManager.Instance.ShowPopup(50, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_PACKAGE_03;
				break;
			case (int)ButtonManager.ButtonKind.PACKAGE_BUY_04:
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				if (UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[3]) {
					PopupManager.Instance.ShowPopup(51, false);
					return;
				}
				PopupManager.Instance.ShowPopup(50, true);
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_PACKAGE_04;
				break;

            case (int)ButtonManager.ButtonKind.Main_ItemBack:
				// No click sound; this calls the inspector-assigned CharChange directly.
				_charChange.ExitCharacterChange();
                break;


            case (int)ButtonManager.ButtonKind.Option_BGM_ON_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Each sound and push toggle only forwards to OptionManager, which holds the
                // setting.
                OptionManager.Instance.SOUND_BGM_ON();
                break;
            case (int)ButtonManager.ButtonKind.Option_BGM_OFF_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                OptionManager.Instance.SOUND_BGM_OFF();
                break;
            case (int)ButtonManager.ButtonKind.Option_EFF_ON_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                OptionManager.Instance.SOUND_EFFECT_ON();
                break;
            case (int)ButtonManager.ButtonKind.Option_EFF_OFF_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                OptionManager.Instance.SOUND_EFFECT_OFF();
                break;
            case (int)ButtonManager.ButtonKind.Option_PUSH_ON_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                OptionManager.Instance.PUSH_ON();
                break;
            case (int)ButtonManager.ButtonKind.Option_PUSH_OFF_BTN:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                OptionManager.Instance.PUSH_OFF();
                break;
            case (int)ButtonManager.ButtonKind.Option_FACEBOOK:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Opens a fixed web page in the external browser.
                Application.OpenURL("https://www.facebook.com/ExampleGamePage");
                break;
            
            case (int)ButtonManager.ButtonKind.OPTION_OPERATION:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				// Needs an active object named "OptionControlUI" with a child "Camera_Operation".
				// Otherwise the call throws. OnEnable already disables this button in boss and
				// normal modes.
				GameObject camera_operation = GameObject.Find("OptionControlUI").transform.FindChild("Camera_Operation").gameObject;
				camera_operation.SetActive(true);
                break;
            case (int)ButtonManager.ButtonKind.CLOSE_OPERATION:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Unity names instantiated copies with "(Clone)" appended, so this checks whether
                // a copy of a prefab named OptionUI exists. The login manager popup appears only
                // when none is found.
                g_Window.SetActive(false);
                if (GameObject.Find("OptionUI(Clone)") == null)
                   PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LOGIN_MANAGER_BTN, false);
                break;

            case (int)ButtonManager.ButtonKind.Continue_Confirm:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // The continue store ID is written before the purchase. The player is revived only
                // when StorePurchase returns true; on false, nothing else happens.
                UserInfo.Instance.m_packet_StorePurchase.input_StoreID = UserInfo.Instance.STORE_ID_CONTINUE;
                if(WebLink_Store.Instance.StorePurchase())
                    GameInfo_Cs.Instance.PlayerRevival();
                break;
            case (int)ButtonManager.ButtonKind.Continue_Cancel:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Reads the Character component from the globally stored current character object.
                // The result is shown with a delay of 1.7, and the continue window closes at once.
                _char = Global.m_gCurrentCharacter.GetComponent<Character>(); // GameObject를 character로 (게임 결과 상태로 적용하기 위해)
                _char.ShowResult(1.7f);
                g_UiContinue.SetActive(false);
                

                break;

            case (int)ButtonManager.ButtonKind.REVIEW_CONFIRM:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Needs an object named "MainManager" in the scene with a MainManager component.
                _main = GameObject.Find("MainManager").GetComponent<MainManager>();
                _main.ShowReview();
                g_UiReview.SetActive(false);                
                break;
            case (int)ButtonManager.ButtonKind.REVIEW_CANCEL:
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                g_UiReview.SetActive(false);

                break;
            case (int)ButtonManager.ButtonKind.TEMP_BOSS:
                // Same checks and gold rollback as GameStart, but this loads "Game_Boss" at once
                // with no indicator or delay. It does not touch m_iBossEnterFlag or the Game_Boss
                // stage fields.
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
				if (Global.m_iCurrentCharacterIndex <= 0)
					return;
				if (ItemManager.m_iCurrentEquipItemPrice <= UserInfo.Instance.MY_GOLD)
					UserInfo.Instance.MY_GOLD -= ItemManager.m_iCurrentEquipItemPrice;
				else {
					PopupManager.Instance.ShowPopup((int)PopupManager.PopupKind.LACK_OF_GOLD, true);
					return;
				}
				if (ItemManager.arr_ItemEquip.Count > 0) {
					for (int i=0; i < ItemManager.arr_ItemEquip.Count;i++) {
						if (i==0) {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList = ItemManager.arr_ItemEquip[i].ToString();
						}
						else {
							UserInfo.Instance.m_packet_StorePurchaseMulti.input_StoreIDList += "," + ItemManager.arr_ItemEquip[i].ToString();
						}
					}
					if (!WebLink_Store.Instance.StorePurchaseMulti()) {
						UserInfo.Instance.MY_GOLD += ItemManager.m_iCurrentEquipItemPrice;
						return;
					}
				}
				UserInfo.Instance.m_packet_GameStart.input_CharacterUID = Global.m_iCurrentCharacterIndex;
				WebLink_Game.Instance.GameStart();
                Application.LoadLevelAsync("Game_Boss");
                break;
           
            case (int)ButtonManager.ButtonKind.RANK_TAP_NOMAL:  //일반 랭크 탭
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                // Each tab case sets every panel it handles so that only one is left visible. The
                // boss tab opens on the stage 1 panel.
                g_RankTapNomal_Act.SetActive(true);
                g_RankTapBoss_Act.SetActive(false);
                g_RankTapNomal_Panel.SetActive(true);
                g_RankTapBoss_01_Panel.SetActive(false);
                g_RankTapBoss_02_Panel.SetActive(false);
                g_RankTapBoss_03_Panel.SetActive(false);

                break;
            case (int)ButtonManager.ButtonKind.RANK_TAP_BOSS:   //보스 랭크 탭
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                g_RankTapBoss_Act.SetActive(true);
                g_RankTapNomal_Act.SetActive(false);
                g_RankTapBoss_01_Panel.SetActive(true);
                g_RankTapBoss_02_Panel.SetActive(false);
                g_RankTapBoss_03_Panel.SetActive(false);
                g_RankTapNomal_Panel.SetActive(false);

                break;
            // The stage tabs switch panels only and leave the tab highlights as they are.
            case (int)ButtonManager.ButtonKind.RANK_TAP_BOSS_01:    //보스 1단계 탭
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                g_RankTapBoss_01_Panel.SetActive(true);
                g_RankTapBoss_02_Panel.SetActive(false);
                g_RankTapBoss_03_Panel.SetActive(false);
                g_RankTapNomal_Panel.SetActive(false);

                break;
            case (int)ButtonManager.ButtonKind.RANK_TAP_BOSS_02:    //보스 2단계 탭
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                g_RankTapBoss_01_Panel.SetActive(false);
                g_RankTapBoss_02_Panel.SetActive(true);
                g_RankTapBoss_03_Panel.SetActive(false);
                g_RankTapNomal_Panel.SetActive(false);

                break;
            case (int)ButtonManager.ButtonKind.RANK_TAP_BOSS_03:    //보스 3단계 탭
                Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
                g_RankTapBoss_01_Panel.SetActive(false);
                g_RankTapBoss_02_Panel.SetActive(false);
                g_RankTapBoss_03_Panel.SetActive(true);
                g_RankTapNomal_Panel.SetActive(false);

                break;
        }
    }

}
