/*
 * Keeps one UserInfo alive across scenes and holds the session state that every server call reads:
 * the login key and user code stored after login, the fixed OsType and Version values, and the
 * language taken from MY_REGION. Request classes build post bodies from the Get...Param methods,
 * each giving one unescaped "name=value" piece to be joined with '&'. They also fill and read the
 * packet objects kept here, so a later call can see what an earlier one stored.
 */
using UnityEngine;

/// <summary>
/// Persistent singleton holding the logged-in user's account data, currencies, store ids and the
/// packets exchanged with the game server.
/// </summary>
public class UserInfo : MonoBehaviour {

	/// <summary>
	/// The first UserInfo to wake becomes the instance and survives scene loads. A later one
	/// removes only its own component with Destroy(this), leaving its GameObject in the scene.
	/// </summary>
	void Awake() {

		if(_instance == null)
		{
			_instance = this;	
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this) 
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy (this);
		}

	}

	static UserInfo _instance;
	/// <summary>
	/// Resolves the instance lazily. An existing UserInfo in the scene is taken, or else a new
	/// GameObject carrying one is made. AddComponent runs Awake, which stores that same object.
	/// </summary>
	public static UserInfo Instance {
		
		get{			
			//만약 인스턴스가 존재하지 않았다면..
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(UserInfo)) as UserInfo;
				if(_instance == null){
					Debug.Log("UserInfo Instance Create");
					_instance = new GameObject("UserInfo").AddComponent<UserInfo>();	
				}
				
			}
			return _instance;	
		}
	}

	// 서버 패킷
	public packet_LoginChk				m_packet_LoginChk				= new packet_LoginChk();
	/// <summary>
	/// Each packet is created once and reused: request methods write its input_ fields and store
	/// the reply in it. For example, the token that SetPushToken writes into the login packet is
	/// read later by PushToken.
	/// </summary>
	public packet_GameResult			m_packet_GameResult				= new packet_GameResult();
	public packet_CommonInfo			m_packet_CommonInfo				= new packet_CommonInfo();
	public packet_GetWorldRankingList	m_packet_GetWorldRankingList	= new packet_GetWorldRankingList();
	public packet_RegNickName			m_packet_RegNickName			= new packet_RegNickName();
	public packet_InApp					m_packet_InApp					= new packet_InApp();
	public packet_GetCharacterList		m_packet_GetCharacterList		= new packet_GetCharacterList();
	public packet_StorePurchase			m_packet_StorePurchase			= new packet_StorePurchase();
	public packet_StorePurchaseMulti	m_packet_StorePurchaseMulti		= new packet_StorePurchaseMulti();
	public packet_EquipedCharacter		m_packet_EquipedCharacter		= new packet_EquipedCharacter();
	public packet_CharacterLevelUp		m_packet_CharacterLevelUp		= new packet_CharacterLevelUp();
	public packet_GameStart				m_packet_GameStart				= new packet_GameStart();
	public packet_ReviewReward			m_packet_ReviewReward			= new packet_ReviewReward();
	public packet_ChkBossStep			m_packet_ChkBossStep			= new packet_ChkBossStep();
	public packet_chkserver				m_packet_chkserver				= new packet_chkserver();
	public packet_PushToken				m_packet_PushToken				= new packet_PushToken();
	public packet_CheckRewardGift		m_packet_CheckRewardGift		= new packet_CheckRewardGift();
	public packet_RewardGift			m_packet_RewardGift				= new packet_RewardGift();
	public packet_RewardUnityAds		m_packet_RewardUnityAds			= new packet_RewardUnityAds();
	public packet_RewardAdColony		m_packet_RewardAdColony			= new packet_RewardAdColony();
	public packet_RewardVungle			m_packet_RewardVungle			= new packet_RewardVungle();

	// 유저 정보
	public int MY_GOLD = 0;
	public int MY_CUBE = 0;
	// null 이면 닉네임 등록 창을 띄운다.
	public string MY_NICKNAME = null;
	// Application.systemLanguage 문자열 ("Korean", "English" ...)
	public string MY_REGION = string.Empty;
	/// <summary>
	/// Copied into the login packet by LoginChk and sent there as GoogleID and UUID.
	/// </summary>
	public string GOOGLE_ID = string.Empty;
	public string UserUUID = string.Empty;

	// 상점 상품 아이디 (서버와 같은 번호)
	public int STORE_ID_ITEM_01 = 101;
	public int STORE_ID_ITEM_02 = 102;
	public int STORE_ID_ITEM_03 = 103;
	public int STORE_ID_ITEM_04 = 104;
	public int STORE_ID_ITEM_05 = 105;
	public int STORE_ID_ITEM_06 = 106;
	public int STORE_ID_ITEM_07 = 107;

	public int STORE_ID_CHARACTER_02 = 202;
	public int STORE_ID_CHARACTER_03 = 203;
	public int STORE_ID_CHARACTER_04 = 204;
	public int STORE_ID_CHARACTER_05 = 205;
	public int STORE_ID_CHARACTER_06 = 206;
	public int STORE_ID_CHARACTER_07 = 207;

	// 패키지 = 300 + 캐릭터 번호 (4 ~ 7)
	public int STORE_ID_PACKAGE_01 = 304;
	public int STORE_ID_PACKAGE_02 = 305;
	public int STORE_ID_PACKAGE_03 = 306;
	public int STORE_ID_PACKAGE_04 = 307;

	public int STORE_ID_GOLD_01 = 401;
	public int STORE_ID_GOLD_02 = 402;
	public int STORE_ID_GOLD_03 = 403;
	public int STORE_ID_GOLD_04 = 404;

	public int STORE_ID_CONTINUE = 501;

	/// <summary>
	/// Sent with requests through GetVersionParam and GetOsTypeParam as "Version=1.0" and
	/// "OsType=2".
	/// </summary>
	private const string VERSION = "1.0";
	// 2 : Android
	private const int OS_TYPE = 2;
	// 1 : 파라미터 암호화 사용
	private const int PARAM_ENCODE = 1;

	/// <summary>
	/// Both stay empty until LoginChk succeeds, so before that GetLoginKeyParam gives "LoginKey="
	/// with no value.
	/// </summary>
	private string m_szLoginKey = string.Empty;
	private string m_szUserCode = string.Empty;
	// 1 : Korean, 2 : 그 외
	private int m_iLanguageID = 2;

	/// <summary>
	/// Must run after MY_REGION is set. The ID becomes 1 only when MY_REGION equals the Korean enum
	/// member's name, so an empty or any other region gives 2.
	/// </summary>
	public void SetLanguageID(){
		if(MY_REGION.Equals(NGUI_Enum_Cs.LANGUAGE_TYPE.Korean.ToString()))
			m_iLanguageID = 1;
		else
			m_iLanguageID = 2;
	}

	public string LanguageID(){
		return "LanguageID=" + m_iLanguageID;
	}

	public string GetLoginKey(){
		return m_szLoginKey;
	}

	public void SetLoginKey(string _key){
		m_szLoginKey = _key;
	}

	public string GetUserCode(){
		return m_szUserCode;
	}

	public void SetUserCode(string _code){
		m_szUserCode = _code;
	}

	public string GetLoginKeyParam(){
		return "LoginKey=" + m_szLoginKey;
	}

	public string GetOsTypeParam(){
		return "OsType=" + OS_TYPE;
	}

	public string GetVersionParam(){
		return "Version=" + VERSION;
	}

	public string GetUserCodeParam(){
		return "UserCode=" + m_szUserCode;
	}

	public int GetParmEncode(){
		return PARAM_ENCODE;
	}

	/// <summary>
	/// Base URL of the game server, from the setting GAME_SERVER_URL; always ends with '/'.
	/// </summary>
	public string GetServerURL(){
		// An unset or empty variable falls back to a local default. A value without the trailing
		// slash gets one, so "…/api" becomes "…/api/" and callers can append "LoginChk.asp"
		// directly.
		string url = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		if(string.IsNullOrEmpty(url))
			url = "http://127.0.0.1:5080/";
		if(!url.EndsWith("/"))
			url += "/";
		return url;
	}

	public string GetServerViewURL(){
		return GetServerURL();
	}

	/// <summary>
	/// Refreshes the lobby's gold and cube labels when the lobby is loaded.
	/// </summary>
	public void SetCurrency(){
		// Does nothing in scenes without a MainManager object.
		if(GameObject.Find("MainManager") != null)
			GameObject.Find("MainManager").GetComponent<MainManager>().SetCurrency();
	}

	/// <summary>
	/// The push token goes to the server with the login check (input_tk).
	/// </summary>
	public void SetPushToken(string _token){
		// Kept in the login packet rather than in a field of its own, so LoginChk's tk and
		// PushToken both read this one value. Set it before LoginChk for the token to be sent.
		m_packet_LoginChk.input_tk = _token;
	}
}
