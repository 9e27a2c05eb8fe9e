/*
 * Persistent singleton holding the shared play state, the game mode, the offset score value and
 * the character levels that Game and other scripts read through Instance. Instance finds or
 * creates the object, and Awake keeps the first copy across scene loads, removes later duplicates,
 * loads the character list and sets up ads. Also provides purchase callbacks that update the
 * unlocked-character count, achievements and menu UI, plus helpers for pausing, camera shake, slow
 * motion, delayed scene loads and floating labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GameInfo_Cs : MonoBehaviour
{
    private enum CharacterKind
    {
        NONE = 0,
        KNIGHT01 = 1,
        ARCHER01 = 2,
        WIZARD01 = 3,
        KNIGHT02 = 4,
        ARCHER02 = 5,
        WIZARD02 = 6,
        KNIGHT03 = 7,
    }

    /// <summary>
    /// Offset that sc_Number subtracts on write and adds back on read: with S_NUMBER 5, writing 150
    /// stores 145, and reading returns 150.
    /// </summary>
    public int S_NUMBER;

    private static GameInfo_Cs _instance;

    public GameObject g_Indigator;   
    public GameObject g_ItemLabel;

    private MainManager _mainManager;
    private ShopManager _shopManager;
    private UILabel lbl_Char_BuyText;

    private CharValueInfo _charValue;
  
    /// <summary>
    /// Indexed by characteruid minus 1, filled by PlayerDataSync.
    /// </summary>
    public int[] iCharacterLevel = new int[Global.MaxCharacterCount];
    public GameState e_gameState;
    public E_GameType e_gameType;

    private Dictionary<int, lst_CharacterList> Lst_Char;

    /// <summary>
    /// Can be accessed from anywhere in the a better way.
    /// </summary>
    public static GameInfo_Cs Instance
    {
        // AddComponent runs Awake immediately, while _instance is still null, so a created
        // instance registers itself and is kept across scenes before the assignment completes.
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameInfo_Cs)) as GameInfo_Cs;

                if (_instance == null)
                {
                    Debug.Log("GameInfo_Cs Instance Create");

                    _instance = new GameObject("GameInfo_Cs").AddComponent<GameInfo_Cs>();
                }
            }

            return _instance;
        }
    }

    // 게임 점수를 저장하는 변수
    int iGameScore = 0;

    public int sc_Number
    {
        get { return (iGameScore + S_NUMBER); } 
        set { iGameScore = value - S_NUMBER; } 
    }

    void Awake()
    {
        // 싱글톤 인스턴스를 통해 자신을 초기화합니다.
        // 인스턴스가 없는 경우
        if (_instance == null)
        {
            _instance = this;
            // 크로스 씬 구현을 위해 DontDestroyOnLoad 를 호출
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this) // 인스턴스가 있으나 자신이 아닌 경우 
        {
            Debug.LogWarning("A singleton already exists! Destroying new one.");
            // Destroy(this) removes only the duplicate component, not its GameObject, which may
            // carry other components. The Lst_Char and ad setup below are not run again.
            Destroy(this); // 파괴합니다.
            return;
        }

        // PlayerDataSync reads this dictionary, so it depends on Awake having run on the surviving
        // instance.
        Lst_Char = UserInfo.Instance.m_packet_GetCharacterList.GetLst();

        if (Advertisement.isSupported)
		{
            Advertisement.allowPrecache = true;

            // 1. 발급한 게임코드
            Advertisement.Initialize("YOUR_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

    }

	/// <summary>
	/// Achievements fire on exact counts of 3 and 7. _mainManager is used even when no MainManager
	/// is found, so a manager from this or an earlier call must be present.
	/// </summary>
	public void CharacterBuySuccess()
    {
        CharSelect.CurrentBuyPrice = 28000;

        Global.ENABLE_CHARACTER_COUNT++;

		if (Global.ENABLE_CHARACTER_COUNT == 3)
		{
			AchievementManager.Instance.AchievementComplete(1);
		}
		else if (Global.ENABLE_CHARACTER_COUNT == 7)
		{
			AchievementManager.Instance.AchievementComplete(2);
		}

		WebLink_Game.Instance.GetCharacterList();
        
        if (GameObject.Find("MainManager") != null)
        {
           _mainManager = GameObject.Find("MainManager").GetComponent<MainManager>();
        }

        for (int i = 0; i < Global.MaxCharacterCount; i++)
        {
        }

        _mainManager.SetUnLock(Global.m_iCurrentCharacterIndex);
        _mainManager.SetCashCharacter_AbilityIcon();

        if (GameObject.Find("Label_ch_SelctOrBuy") != null)
        {
            lbl_Char_BuyText = GameObject.Find("Label_ch_SelctOrBuy").GetComponent<UILabel>();
            lbl_Char_BuyText.text = Cs_Localization.Instance.GetText(181);
        }
    }

    /// <summary>
    /// Sets the package flag before calling PackageEnable, and both managers must have been found
    /// now or earlier.
    /// </summary>
    public void Package_CharacterBuySuccess(int _charBuyIndex)
    {
        Global.ENABLE_CHARACTER_COUNT++;

		if (Global.ENABLE_CHARACTER_COUNT == 3)
		{
			AchievementManager.Instance.AchievementComplete(1);
		}
		else if (Global.ENABLE_CHARACTER_COUNT == 7)
		{
			AchievementManager.Instance.AchievementComplete(2);
		}

		WebLink_Game.Instance.GetCharacterList();
        
        if (GameObject.Find("MainManager") != null)
        {
			_mainManager = GameObject.Find("MainManager").GetComponent<MainManager>();
		}

		if (GameObject.Find("ShopManager") != null)
		{
			_shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
		}
      
		// 캐릭터 리스트 다시 그리고
		_mainManager.InitCharacterList();

		_mainManager.SetCashCharacter_AbilityIcon();

		ShopManager.iPackageEnableFlag = 1;
		_shopManager.PackageEnable();
    }

	/// <summary>
	/// Plays the purchase sound and passes the current ShopManager cube count to SetBuyCube;
	/// MarketID is not read.
	/// </summary>
	public void InAppSuccess(string MarketID)
    {
		Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("BuyCube");
        ShopManager.SetBuyCube(ShopManager.m_iCubeCount);
    }
	
    # region GamePlayMethod

    public bool bGameStateIsPlayChk()
    {
        //현재 진행중인 것이 실제 플레이 상태인지 확인(팝업 창, 기타 등등..)
        if(e_gameState == GameState.PLAY)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Copies each returned level to slot uid minus 1, then raises any level of 0 or below to 1.
    /// Example: uid 3 at level 5 sets slot 2 to 5, and a character never returned stays at level 1.
    /// </summary>
    public void PlayerDataSync()
    {
        ///게임에 필요한 유저 정보를 GameInfo_Cs(클래스).Instance.PlayerDataSync 를 이용해 불러옴
		// 캐릭터 레벨 정보 갱신

		for (int i = 0; i < UserInfo.Instance.m_packet_GetCharacterList.TotalCount; i++)
		{
            iCharacterLevel[Lst_Char[i].characteruid - 1] = Lst_Char[i].characterlv;
        }

        for (int j = 0; j < Global.MaxCharacterCount; j++)
        {
			if (iCharacterLevel[j] <= 0)
			{
				iCharacterLevel[j] = 1;
			}
        }
    }

    public void PlayerRevival()
    {
        Character.m_iContinueCount++;

        Character _player;
        ButtonManager _buttonMan = GameObject.Find("btn_pause").GetComponent<ButtonManager>();
        _buttonMan.g_UiContinue.SetActive(false);
        _player = Global.m_gCurrentCharacter.GetComponent<Character>();
        _player.ContinueGameInit();
    }

    /// <summary>
    /// Only normal and boss modes pause. A timeScale of 0 also stops deltaTime-based timers and
    /// scaled WaitForSeconds delays.
    /// </summary>
    public void OnPause()
    {
        if (Instance.e_gameType == E_GameType.NOMAL_MODE || Instance.e_gameType == E_GameType.BOSS_MODE)
        {
            Time.timeScale = 0f;
        }
    }

    public void OffPause()
    {
        Time.timeScale = 1f;
    }

    public void CamaraShake(float _force, float _time)
    {
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash(
                    "x", _force,
                    "y", _force,
                    "easeType", "easeOutExpo",
                    "loopType", "once",
                    "time", _time,
                    "Islocal", true
        ));
    }

    /// <summary>
    /// The delay uses scaled time. The ramp adds speed times the scaled deltaTime, so it starts
    /// slowly: at 0.1 and 30 fps a speed of 10 adds about 0.033 per frame. Speed must be positive
    /// to exit, and the last line clamps any overshoot to 1.
    /// </summary>
    public IEnumerator SlowMotion(float delay, float speed)
    {
        yield return new WaitForSeconds(delay);

        Time.timeScale = 0.1f;

        while (Time.timeScale < 1)
        {
            Time.timeScale += speed * Time.deltaTime;
            yield return null;
        }

        Time.timeScale = 1;
    }

    public void ShowIndigator()
    {
        Instantiate(g_Indigator, transform.position + new Vector3(-300, 200, 300), Quaternion.identity);
    }

    /// <summary>
    /// Starts an asynchronous load once the delay ends; the returned operation is not kept.
    /// </summary>
    public IEnumerator PlayScene(float delay, string _sceneName)
    {
        yield return new WaitForSeconds(delay);

        Application.LoadLevelAsync(_sceneName);
    }

    /// <summary>
    /// The prefab needs a child named "Label" carrying a UILabel; the copy is scaled to 0.005.
    /// </summary>
    public void MakeLabel(Vector3 MakePos, GameObject lbl_Parent, string Text)
    {
        GameObject _obj = Instantiate(lbl_Parent) as GameObject;
        _obj.transform.localPosition = MakePos;

        _obj.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);

        Transform _labelTransform = _obj.transform.FindChild("Label");
        GameObject _child = _labelTransform.gameObject;
        UILabel _labelComp = _child.GetComponent<UILabel>();
        _labelComp.text = Text;
    }
	
	/// <summary>
	/// Game.GamePlayTimer counts only in PLAY; bGameStateIsPlayChk reports the same test.
	/// </summary>
	public enum GameState
	{
		NONE = 0,
		PLAY = 1,
		GAMEOVER = 2
	}

	public enum E_GameType
	{
		NONE = 0,
		NOMAL_MODE = 1,
        BOSS_MODE = 2,
	}

	#endregion
}
