/*
 * Keeps one persistent popup UI that shows either a two-button or a one-button panel with a
 * message, and handles the device back key. ShowPopup fills the panel's label from PopupText or
 * from a given string, stores the index in the static m_iMessageIndex and calls SOUNDEFFECT_OFF on
 * Sound_Effect_Nine. On Escape, Update closes an open panel first. Otherwise it closes or triggers
 * the first of a fixed list of UI objects found by name, and falls back to ExitPopup, which pauses
 * play or opens popup 1.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour {

	/// <summary>
	/// Names some of the indexes PopupText handles. Values are cast to int for ShowPopup, as Update
	/// does with LOGIN_MANAGER_BTN.
	/// </summary>
	public enum PopupKind { OTHER_ERROR = 15, CUBEEXCHAGOLD_CHECK = 101, LACK_OF_GOLD = 103, LOGIN_MANAGER_BTN = 108, REAL_PAYMENT_CHECK = 201 }
	private static PopupManager _instance;

	/* OBJECT */
	public GameObject g_UiPopup;
	public GameObject g_Panel_Double;
	public GameObject g_Panel_Single;

	/* LABEL */
	public UILabel lbl_Text01;
	public UILabel lbl_Text02;

	string szMessage;
	/// <summary>
	/// Static, so it can be read without Instance. It holds the index from the most recent
	/// ShowPopup call, including the string overload.
	/// </summary>
	public static int m_iMessageIndex = 0;

	void Awake()  
	{
		// The first instance to wake becomes the singleton and is kept across scene loads.
		if (_instance == null)  
		{
			_instance = this;
			DontDestroyOnLoad(gameObject); 
		}else{
			if (_instance != this) { 
				Debug.LogWarning("A singleton already exists! Destroying new one.");
				// The duplicate's own panels go with it; its GameObject, which may carry other
				// components, remains in the scene.
				Destroy(g_UiPopup);
				Destroy(this); 
			} 
		}
	}

	/// <summary>
	/// Finds an existing PopupManager in the scene or, failing that, adds one to a new GameObject,
	/// so Instance never returns null.
	/// </summary>
	public static PopupManager Instance { 
		get {  
			if (_instance == null) {  
				_instance = FindObjectOfType(typeof(PopupManager)) as PopupManager; 
				if (_instance == null) {  
					Debug.Log("UserInfo Instance Create");

					_instance = new GameObject("PopupManager").AddComponent<PopupManager>(); 

				}  
			} 
			return _instance;
		}
	}
	/* 팝업을 띄운다 */
	public void ShowPopup(int _index, bool _doubleChk){
		// Both overloads activate the root popup object and then show exactly one panel. The
		// double panel uses lbl_Text02 and the single panel uses lbl_Text01; the other label keeps
		// its old text.
		g_UiPopup.SetActive(true);	
		if(_doubleChk){
			g_Panel_Double.SetActive(true);
			g_Panel_Single.SetActive(false);
			lbl_Text02.text = PopupText(_index);
		}else{
			g_Panel_Double.SetActive(false);
			g_Panel_Single.SetActive(true);
			lbl_Text01.text = PopupText(_index);
		}

		m_iMessageIndex = _index;
		Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF();
	}

	/// <summary>
	/// Uses the same panel logic as the index overload, but shows the text as given; _index is only
	/// stored.
	/// </summary>
	public void ShowPopup(string str_Text, int _index, bool _doubleChk){
		g_UiPopup.SetActive(true);	
		if(_doubleChk){
			g_Panel_Double.SetActive(true);
			g_Panel_Single.SetActive(false);
			lbl_Text02.text = str_Text;
		}else{
			g_Panel_Double.SetActive(false);
			g_Panel_Single.SetActive(true);
			lbl_Text01.text = str_Text;
		}
		m_iMessageIndex = _index;
		Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF ();
	}
	/* 팝업 타입 별 메세지 */
	private string PopupText(int _index){
		switch(_index){ 
		case 1:				
			// Besides setting the text, index 1 freezes the game clock in either play mode.
			// Update's Escape branch sets timeScale back to 1.
			szMessage = Cs_Localization.Instance.GetText(201); 
			/* 게임 일시정지 */
			if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE
			   || GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
				Time.timeScale = 0;
			break;
		case 2:
			string currencyType = string.Empty;
			int priceValue = 0;
			// A negative price marks a cube price and is shown as its absolute value: -300 gives
			// the cube message with 300. A price of zero or more uses the gold message.
			if(CharSelect.m_iCurrentSelect_CharacterPrice < 0)
			{
				// currencyType and priceValue only set up the text arguments; currencyType is never read.
				currencyType = "큐브";
				priceValue = Mathf.Abs(CharSelect.m_iCurrentSelect_CharacterPrice);
				szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.CHAR_BUY_CUBE_MSG.GetHashCode(), Global.m_iCurrentCharacterIndex, priceValue);
			}
			else
			{
				currencyType = "골드";
				priceValue = CharSelect.m_iCurrentSelect_CharacterPrice;
				szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.CHAR_BUY_GOLD_MSG.GetHashCode(), Global.m_iCurrentCharacterIndex, priceValue);
			}
		
			break;
		case 11:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.CHAR_CHANGE_MSG.GetHashCode());
			break;		 
		case 12:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.SETGRADE_MSG.GetHashCode());
			break;
		case 13:			
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.BUY_GOLD_MSG.GetHashCode());
			break;
		case 14:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.BUY_SKILL.GetHashCode());
			break;
		case 15:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.POP_NOADS.GetHashCode());
			break;
		case 50:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.EXIT_MSG.GetHashCode());
			break;
		case 51:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.EXITCHARCHANGE_MSG.GetHashCode());
			break;
		case 60:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.GATCE_OVER.GetHashCode());
			break;
		case 101:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.W_CUBEGOLD.GetHashCode(), ShopManager.m_iCubeCount , Utility.SetComma(ShopManager.m_iGoldCount));
			break;
		case 201:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.W_CUBE.GetHashCode(), ShopManager.m_iCubeCount , 0);
			break;
		case 103:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.CHAR_CHANGE_MSG.GetHashCode());
			break;		 
		case 105:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.SETGRADE_MSG.GetHashCode());
			break;
		case 108:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.EXITCharacterChange.GetHashCode());
			break;
		case 121: //unity ads 104% try...
			// Checks the ad reward packets in this order, and the first match wins. Reward ID 20
			// gives the cube text and 10 gives the gold text, each with that packet's RewardValue.
			if(UserInfo.Instance.m_packet_RewardUnityAds.RewardID == 20)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_CUBE.GetHashCode(), UserInfo.Instance.m_packet_RewardUnityAds.RewardValue, 0);
			else if(UserInfo.Instance.m_packet_RewardUnityAds.RewardID == 10)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_GOLD.GetHashCode(), UserInfo.Instance.m_packet_RewardUnityAds.RewardValue, 0);
			else if(UserInfo.Instance.m_packet_RewardAdColony.RewardID == 20)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_CUBE.GetHashCode(), UserInfo.Instance.m_packet_RewardAdColony.RewardValue, 0);
			else if(UserInfo.Instance.m_packet_RewardAdColony.RewardID == 10)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_GOLD.GetHashCode(), UserInfo.Instance.m_packet_RewardAdColony.RewardValue, 0);
			else if(UserInfo.Instance.m_packet_RewardVungle.RewardID == 20)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_CUBE.GetHashCode(), UserInfo.Instance.m_packet_RewardVungle.RewardValue, 0);
			else if(UserInfo.Instance.m_packet_RewardVungle.RewardID == 10)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_GOLD.GetHashCode(), UserInfo.Instance.m_packet_RewardVungle.RewardValue, 0);
			
			break;		
		case 122: //unity ads 104% 동영상 시청 보상 실패
			szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.UNITYADS_FALSE.GetHashCode());
			break;		
		case 133: //cross promotion
			// These are two separate ifs, so when the ID is neither 20 nor 10 the message stays as
			// last set.
			if(UserInfo.Instance.m_packet_RewardGift.RewardID == 20)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_CUBE.GetHashCode(), UserInfo.Instance.m_packet_RewardGift.RewardValue, 0);
			if(UserInfo.Instance.m_packet_RewardGift.RewardID == 10)
				szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.GETREWARD_GOLD.GetHashCode(), UserInfo.Instance.m_packet_RewardGift.RewardValue, 0);
			break;		
		case 401:
			szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.POP_UI_060.GetHashCode());
			break;


		case 500:
			szMessage = "광고 있음";
			break;
			
		case 501:
			szMessage = "광고 없음";
			break;
			
		// Both signs of 8888 are handled: -8888 shows the cube shortage text and 8888 the gold
		// one.
		case -8888:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.NOT_ENOUGH_CUBE.GetHashCode());  
			break;
		case 8888:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.NOT_ENOUGH_GOLD.GetHashCode());
			break;		
		case 13001:
			szMessage = Cs_Localization.Instance.GetText (NGUI_Enum_Cs.LANGUAGE_ID.NOT_ENOUGH_GOLD.GetHashCode());
			break;

		case 10005:
			szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.EXCEPTION_003.GetHashCode());
			break;
		case 10002:
			szMessage = Cs_Localization.Instance.GetText(NGUI_Enum_Cs.LANGUAGE_ID.ALREADY_RANK_ITEM.GetHashCode());
			break;
			
		}
		
		return szMessage;
		
	}
	/* 팝업 실행 후의 적용 */
	private void Update () { 
		/* 단말기 뒤로 가기 */
		if(Input.GetKeyDown(KeyCode.Escape))
		{ 
			// An open panel takes priority. Escape closes both panels and resumes time, undoing
			// the pause set by popup 1, and the rest of the chain is skipped.
			if(g_Panel_Double.activeSelf || g_Panel_Single.activeSelf){
				/* 구매 */
				g_Panel_Double.SetActive(false); 
				g_Panel_Single.SetActive(false);
				Time.timeScale = 1;
				return;
			}
			// Otherwise only the first name found in this chain is handled per key press, so the
			// order decides which screen closes first when several are open.
			GameObject goPopup = null;
			if(GameObject.Find("WebviewUI")!=null){
				/* 팝업 종류가 블로그 일 경우 */
				SampleWebView _SampleWebView = GameObject.Find("WebView").GetComponent<SampleWebView>(); 
				goPopup = GameObject.Find("WebviewUI");
				goPopup.SetActive(false);
				_SampleWebView.WebViewHide();
			}else if(GameObject.Find("Camera_Operation") != null){
				goPopup = GameObject.Find("Camera_Operation");
				goPopup.SetActive(false);

				// Hiding this object also shows popup 108 as a single panel, unless an options UI
				// is open.
				if(GameObject.Find("OptionUI(Clone)") == null)
				{
					Instance.ShowPopup((int)PopupKind.LOGIN_MANAGER_BTN, false);
				}
			}else if(GameObject.Find("ShopUI") != null){
				/* 팝업 종류가 상점일 경우 */ 
				goPopup =GameObject.Find("ShopUI");
				goPopup.SetActive(false);
			}else if (GameObject.Find("FreeUI") != null){
				/* 팝업 종류가 행운상점일 경우 */ 
				goPopup = GameObject.Find("FreeUI");
				goPopup.SetActive(false);
			}else if (GameObject.Find("RouletteUI(Clone)") != null){
				/* 팝업 종류가 룰렛일 경우 */ 
				goPopup = GameObject.Find("RouletteUI(Clone)");
				Destroy(goPopup);		
			}else if(GameObject.Find("RankUI") != null){
				/* 팝업 종류가 랭킹일 경우 */ 
				goPopup = GameObject.Find("RankUI");
				goPopup.SetActive(false);
			}else if(GameObject.Find("Tutorial_BossUI(Clone)") != null){
				/* 팝업 종류가 튜토리얼 일 경우 */ 
				if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE
				   && GameObject.Find("OptionUI(Clone)") == null){
					Global.TUTORIAL = 1;
					Time.timeScale = 1;
				}else if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE
				         && GameObject.Find("OptionUI(Clone)") == null){
					Global.TUTORIAL_BOSS = 1;
					Time.timeScale = 1;
				}
				goPopup = GameObject.Find("Tutorial_BossUI(Clone)");
				Destroy(goPopup);		
			}else if(GameObject.Find("TutorialUI(Clone)") != null){
				/* 팝업 종류가 튜토리얼 일 경우 */ 
				if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE
				   && GameObject.Find("OptionUI(Clone)") == null){
					Global.TUTORIAL = 1;
					Time.timeScale = 1;
				}else if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE
				   && GameObject.Find("OptionUI(Clone)") == null){
					Global.TUTORIAL_BOSS = 1;
					Time.timeScale = 1;
				}
				goPopup = GameObject.Find("TutorialUI(Clone)");
				Destroy(goPopup);		
			}else if(GameObject.Find("OptionUI(Clone)") != null){
				/* 팝업 종류가 옵션일 경우 */ 
				goPopup = GameObject.Find("OptionUI(Clone)");
				Destroy(goPopup);	 		 			
			}else if(GameObject.Find("BossModeSelectUI(Clone)") != null){
				/* 팝업 종류가 보스맵일 경우 */ 
				goPopup = GameObject.Find("BossModeSelectUI(Clone)");
				Destroy(goPopup);				
			}else if(GameObject.Find("btn_ch_change") != null){
				/* 팝업 종류가 캐릭터 변경일 경우 */ 
				goPopup = GameObject.Find("btn_ch_change");
				CharChange _CharChange = goPopup.GetComponent<CharChange>(); 

				// Below a local y of -250 the character change exit runs. At -250 or above, Escape
				// acts as it would with no known UI.
				if(_CharChange.gameObject.transform.localPosition.y < -250){
					_CharChange.ExitCharacterChange();
				}else{
					ExitPopup();		
				}
			}else if(GameObject.Find("Button_Continue") != null){
				/* 이어서하기일 경우 */ 
				goPopup = GameObject.Find("Button_Continue");
				ButtonManager btnContinue = goPopup.GetComponent<ButtonManager>();
				// Continue and result screens are answered by calling SetClick on their
				// ButtonManager with the matching click code, rather than by hiding them.
				btnContinue.SetClick(NGUI_Enum_Cs.Click_BtnContinue);
			}else if(GameObject.Find("Panel_Continue") != null){
				/* Continue Yes, No 팝업 넘어가면 캔슬*/ 
				goPopup = GameObject.Find("Panel_Continue");
				GameObject goButton = goPopup.transform.FindChild("GameObject").transform.Find("btn_cancel").gameObject;
				ButtonManager btnCancel = goButton.GetComponent<ButtonManager>();
				btnCancel.SetClick(NGUI_Enum_Cs.Click_PuiContinue_Cancel_Ok);			
			}else if(GameObject.Find("ResultUI(Clone)") != null){
				goPopup = GameObject.Find("ResultUI(Clone)");
				// Both result screens reach their confirm button through the same child path,
				// Camera/Anchor_center/Panel_popup/btn_confirm.
				GameObject goButton = goPopup.transform.FindChild("Camera").transform.Find("Anchor_center").transform.Find("Panel_popup").transform.Find("btn_confirm").gameObject;
				ButtonManager btnResult = goButton.GetComponent<ButtonManager>();
				btnResult.SetClick(NGUI_Enum_Cs.Click_PuiResult_OK);				
			}else if(GameObject.Find("Boss_ResultUI(Clone)") != null){
				goPopup = GameObject.Find("Boss_ResultUI(Clone)");
				GameObject goButton = goPopup.transform.FindChild("Camera").transform.Find("Anchor_center").transform.Find("Panel_popup").transform.Find("btn_confirm").gameObject;
				ButtonManager btnResult = goButton.GetComponent<ButtonManager>();
				btnResult.SetClick(NGUI_Enum_Cs.Click_PuiResult_OK);				
			}else{ 
				/* 일반적인 UI */  
				ExitPopup();
			}
			
		}
	}
	/* 팝업을 최하단에서 종료시 */
	private void ExitPopup(){
		// In either play mode, Escape with no other UI left presses the pause button. Elsewhere it
		// closes an open panel, or else opens popup 1 with two buttons. Popup 1's pause only
		// applies in play modes, so here timeScale is left alone.
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE
		   || GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE){
			ButtonManager btn_pause = GameObject.Find ("btn_pause").GetComponent<ButtonManager>();
			btn_pause.SetClick(NGUI_Enum_Cs.Click_BtnGameStatePause);
		}else if(g_Panel_Double.activeSelf || g_Panel_Single.activeSelf){
			/* 구매 */
			g_Panel_Double.SetActive(false); 
			g_Panel_Single.SetActive(false);
			Time.timeScale = 1;
		}else{
			ShowPopup(1,true);
		}
	}
}
