/*
 * Drives the main lobby. Awake sets input, frame rate and sleep settings, loads the server's
 * character list and finds the equipped character. Start then resets game state, opens whichever
 * first-run dialog applies, builds the character slots and checks the review, rank, achievement
 * and roulette prompts. Every frame, Update polls ads and handles taps and swipes on character
 * models. The Lst_Char dictionary filled in Awake feeds InitCharacterList, so Awake must run
 * before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainManager : MonoBehaviour
{
    // 닉네임 입력 UI
    public GameObject g_UiRankInput;
    // 리뷰 UI
    public GameObject g_UiReview;
    public GameObject g_UiReview_Confirm;
    // 닉네임 입력 UI
    public GameObject g_UiNickNameInput;
    // 캐릭터 환공시 화폐 UI
    public GameObject g_UiCh_Price;
    // 카카오톡 아이콘
    public GameObject g_KaKaoICOn;
    // 플레이어 조작법
    public GameObject g_UiOperation;
    public GameObject g_RouletteNew;


    public UILabel lbl_Gold;
    public UILabel lbl_Jewel;
    // 캐릭터 환공시
    public UILabel lbl_UiCh_Price;
    public UISprite sprite_UiCh_Price;

    // 캐시 캐릭터 & 능력치 아이콘
    public GameObject[] g_UiCashCharacter_AbilIcon = new GameObject[Global.MaxCashCharacterCount];
    public CharSelect _charSelect;
    public CharSelect[] All_charSelect = new CharSelect[Global.MaxCharacterCount];
    BGM_Sound _bgm_Sound;
    /// <summary>
    /// Server character list, read by position keys 0 to TotalCount - 1. A missing key would throw
    /// KeyNotFoundException in the loops.
    /// </summary>
    Dictionary<int, lst_CharacterList> Lst_Char;
    /// <summary>
    /// Starts at 50, so the very first tap already clears the 2-second gap against LastTime, which
    /// starts at 0.
    /// </summary>
    private float CurrentTime = 50f;
    private float LastTime;
    /// <summary>
    /// True from a press on a PLAYER collider until the release; it gates swipe rotation.
    /// </summary>
    bool b_CharClickCheck;
    GameObject oClickChar;

    // 캐시 아이템 능력치 아이콘X좌표
    float[] fAbilityIconPosX = { 345f, 415f, 485f, 555f };
    // 캐시 아이템 능력치 아이콘Y좌표
    float fAbilityIconPosY = 273;

    // Use this for initialization
    void Awake()
    {
        // Single touch keeps the mouse calls tied to one finger. Turning vsync off lets
        // targetFrameRate cap the game at 30.
        Input.multiTouchEnabled = false;
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // GameObject.Find returns null if no object named BGMSound exists, and GetComponent on
        // that null then throws.
        _bgm_Sound = GameObject.Find("BGMSound").GetComponent<BGM_Sound>();

        SetCurrency();

        // 캐릭터 리스트 서버와 동기화
        WebLink_Game.Instance.GetCharacterList();
        // 캐릭터 리스트 
        Lst_Char = UserInfo.Instance.m_packet_GetCharacterList.GetLst();

        // 유저가 마지막으로 선택한 캐릭터 인덱스 불러오기
        for (int i = 0; i < UserInfo.Instance.m_packet_GetCharacterList.TotalCount; i++)
        {
            // If several entries are marked as equipped, the last one in list order wins.
            if (Lst_Char[i].isequiped == 1)
            {
                Global.m_iCurrentCharacterIndex = Lst_Char[i].characteruid;
                Global.PLAYER_EQUIP_INDEX = Lst_Char[i].characteruid;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // 게임의 상태 초기상태로
        GameInfo_Cs.Instance.e_gameType = GameInfo_Cs.E_GameType.NONE;
        // The equip list is static in ItemManager, so the previous run's item selection is dropped
        // on returning to the lobby.
        ItemManager.arr_ItemEquip.Clear();
        BGM_Sound.Instance.SOUNDPLAY_BGM("Bgm");
        ButtonManager.m_iBossEnterFlag = 0;

        // Nickname entry comes first. Without a nickname, the control tutorial waits for
        // NickNameRegister to open it.
        if (UserInfo.Instance.MY_NICKNAME == null)
        {
            g_UiNickNameInput.SetActive(true);
        }
        else if (Global.OPERATION_TYPE_INDEX <= 0)
        {
            // This must be at least 1 before the panel opens, because OperationBTN.OnEnable
            // indexes its check marks with this value minus 1.
            Global.OPERATION_TYPE_INDEX = 1;
            g_UiOperation.SetActive(true);
        }
        // 캐릭터 리스트 서버와 동기화
        WebLink_Game.Instance.GetCharacterList();
        WebLink_Store.Instance.CommonInfo();

        // 우리나라 버젼이면 카카오톡 아이콘 활성화
        if (UserInfo.Instance.MY_REGION.Equals("Korean"))
        {
            g_KaKaoICOn.SetActive(true);
        }
        else
        {
            g_KaKaoICOn.SetActive(false);
        }

        // 캐릭터 리스트 초기화
        InitCharacterList();
        // 체크 이미지 처리
        _charSelect.CheckConfirmImage(Global.PLAYER_EQUIP_INDEX);
        // 캐릭터 잠금 표시 처리
        _charSelect.MainLockStateUI();

        GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.NONE;

        // The review prompt appears only once: the flag is set locally right away, so later lobby
        // visits skip it.
        if (UserInfo.Instance.m_packet_LoginChk.m_iReviewChk == 0 && Global.GAME_PLAY_COUNT_CHECK >= Global.m_iREVIEWCOUNT)
        {
            UserInfo.Instance.m_packet_LoginChk.m_iReviewChk = 1;
            g_UiReview.SetActive(true);
        }

        // A finished run's score that entered the local top five asks for its name.
        if (RankManager.m_bNewRank)
        {
            RankManager.m_bNewRank = false;
            g_UiRankInput.SetActive(true);
        }

        SetCashCharacter_AbilityIcon();

        // Only the highest tier reached is completed per visit, and each threshold is strict. For
        // example, 150000 gold completes 20 alone, and exactly 10000 gold completes 19.
        if (UserInfo.Instance.MY_GOLD > 999999)
        {
            AchievementManager.Instance.AchievementComplete(21);
        }
        else if (UserInfo.Instance.MY_GOLD > 99999)
        {
            AchievementManager.Instance.AchievementComplete(20);
        }
        else if (UserInfo.Instance.MY_GOLD > 9999)
        {
            AchievementManager.Instance.AchievementComplete(19);
        }

        WebLink_Game.Instance.CheckRewardGift();

        int iRouletteLogin = UserInfo.Instance.m_packet_CheckRewardGift.AvailLogin;
        int iRouletteGame = UserInfo.Instance.m_packet_CheckRewardGift.AvailGame;

        // Example: with no login spin, one game spin and a play count of 10, the marker shows;
        // with a play count of 9 it does not.
        if ( iRouletteLogin >= 1 || ( iRouletteGame >= 1 && Global.ROULETTE_GAMEPLAY_COUNT >= 10))
            g_RouletteNew.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        AdManager.Instance.updateAdsSeuccess();

        PlayerClick();
    }

    /// <summary>
    /// Refreshes every slot named in the server list, using slot index characteruid minus 1; slots
    /// the list does not name are left untouched. A slot counts as unlocked only when its CharIndex
    /// equals the uid; otherwise it gets the _lock thumbnail.
    /// </summary>
    public void InitCharacterList()
    {
        for (int i = 0; i < UserInfo.Instance.m_packet_GetCharacterList.TotalCount; i++)
        {
            All_charSelect[Lst_Char[i].characteruid - 1].g_UiThumb.spriteName
                = (Lst_Char[i].characteruid == All_charSelect[Lst_Char[i].characteruid - 1].CharIndex ? All_charSelect[Lst_Char[i].characteruid - 1].ThumbNail_Name : All_charSelect[Lst_Char[i].characteruid - 1].ThumbNail_Name + "_lock");

            // Casts 1 for a match and 0 otherwise into CharSelect.CharState.
            All_charSelect[Lst_Char[i].characteruid - 1].e_charState
                = (CharSelect.CharState)(Lst_Char[i].characteruid == All_charSelect[Lst_Char[i].characteruid - 1].CharIndex ? 1 : 0);

            if (All_charSelect[Lst_Char[i].characteruid - 1].e_charState == CharSelect.CharState.UNLOCK)
            {
                All_charSelect[Lst_Char[i].characteruid - 1].lbl_BuyText.text = Cs_Localization.Instance.GetText(181);
                ShowCharacterPriceUI(false);

                // For the equipped unlocked character, shows its model (view index CharIndex - 1),
                // its feature text and its check mark.
                if (Lst_Char[i].isequiped == 1)
                {
                    All_charSelect[Lst_Char[i].characteruid - 1].SetPlayerView(All_charSelect[Lst_Char[i].characteruid - 1].CharIndex - 1);
                    All_charSelect[Lst_Char[i].characteruid - 1].SetCharacterFeatureText(All_charSelect[Lst_Char[i].characteruid - 1].CharIndex);
                    All_charSelect[Lst_Char[i].characteruid - 1].g_Check[All_charSelect[Lst_Char[i].characteruid - 1].CharIndex - 1].SetActive(true);
                }
            }
            else
            {
                All_charSelect[Lst_Char[i].characteruid - 1].lbl_BuyText.text = Cs_Localization.Instance.GetText(8);
                ShowCharacterPriceUI(true);
            }

            // Runs for every entry whatever the branch, so each pass ends with the buy label on
            // text 181 and the price panel hidden.
            All_charSelect[Lst_Char[i].characteruid - 1].lbl_BuyText.text = Cs_Localization.Instance.GetText(181);
            ShowCharacterPriceUI(false);

        }
    }

    // 캐릭터 잠금 해제.
    public void SetUnLock(int _charIndex)
    {
        // Expects a 1-based index. It changes only the thumbnail and the state, not the buy label.
        All_charSelect[_charIndex - 1].g_UiThumb.spriteName = All_charSelect[_charIndex - 1].ThumbNail_Name;
        All_charSelect[_charIndex - 1].e_charState = CharSelect.CharState.UNLOCK;
    }

    // 재화 초기 설정.
    public void SetCurrency()
    {
        lbl_Gold.text = Utility.SetComma(UserInfo.Instance.MY_GOLD);
        lbl_Jewel.text = Utility.SetComma(UserInfo.Instance.MY_CUBE);
    }

    // 캐릭터 터치 처리 부분.
    void PlayerClick()
    {
        // Accumulates frame time for the tap cooldown below.
        CurrentTime += Time.deltaTime;
        // On press, remembers which character was touched so that a drag can rotate it.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 1100f))
            {
                if (hit.collider.tag == "PLAYER")
                {
                    oClickChar = hit.collider.gameObject;
                    b_CharClickCheck = true;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // A release over a character triggers its skill reaction at most once per 2 seconds.
            // For example, with releases at accumulated times 51.0, 52.5 and 53.5, only the first
            // and third play.
            if (Physics.Raycast(ray, out hit, 1100f) && hit.collider.tag == "PLAYER" &&
                CurrentTime - LastTime > 2f)
            {
                oClickChar = hit.collider.gameObject;
                C_Animation _charAnimation = oClickChar.GetComponentInChildren<C_Animation>();
                _charAnimation.StopAnim();
                _charAnimation.PlayerAnim("push_skill");
                // The sound is chosen by the instantiated object's name; any other name gets the
                // animation with no sound.
                if (hit.collider.gameObject.name == "swordman_01(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("swordman_01_action01");
                }
                else if (hit.collider.gameObject.name == "hunter_02(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("hunter_02_action01");
                }
                else if (hit.collider.gameObject.name == "wizard_03(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("wizard_03_action01");
                }
                else if (hit.collider.gameObject.name == "knight_04(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("knight_04_action01");
                }
                else if (hit.collider.gameObject.name == "ranger_05(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("ranger_05_action01");
                }
                else if (hit.collider.gameObject.name == "warlock_06(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("warlock_06_action01");
                }
                else if (hit.collider.gameObject.name == "warrior_07(Clone)")
                {
                    Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("warrior_07_action01");
                }

                LastTime = CurrentTime;
            }
        }
        // Horizontal mouse movement past 0.2 in either direction turns the held character 7
        // degrees per frame; smaller movement is ignored.
        if (Input.GetMouseButton(0) && b_CharClickCheck)
        {
            if (Input.GetAxis("Mouse X") > 0.2f)
            {
                PlayerRotateLeft();
            }
            else if (Input.GetAxis("Mouse X") < -0.2f )
            {
                PlayerRotateRight();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Every release ends the drag, whether or not it landed on a character.
            b_CharClickCheck = false;
            oClickChar = null;
        }
    }

    // 캐릭터 스와이프 이동.
    void PlayerRotateLeft()
    {
        // A rightward drag (positive Mouse X) lowers the Y angle. This relies on oClickChar, which
        // is set while a drag is active.
        oClickChar.transform.localEulerAngles -= new Vector3(0, 7f, 0);
    }

    // 캐릭터 스와이프 이동.
    void PlayerRotateRight()
    {
        oClickChar.transform.localEulerAngles += new Vector3(0, 7f, 0);
    }

    // 구매한 캐시 상품 능력치 아이콘 출력.
    public void SetCashCharacter_AbilityIcon()
    {
        // Counts the shown icons so that each owned one takes the next free X slot. For example,
        // owning cash characters 0 and 2 puts icon 0 at X 345 and icon 2 at X 415. Only four X
        // slots exist, so a fifth owned character would throw IndexOutOfRangeException.
        int iAbility = 0;
        for (int i = 0; i < Global.MaxCashCharacterCount; i++)
        {
            if (UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[i])
            {
                Global.m_bCashCharacterAbility[i] = true;
            }
            else
            {
                Global.m_bCashCharacterAbility[i] = false;
            }
        }

        for (int i = 0; i < Global.MaxCashCharacterCount; i++ )
        {
            // Hides each icon first, so icons for characters that are no longer owned turn off.
            g_UiCashCharacter_AbilIcon[i].SetActive(false);
            if (Global.m_bCashCharacterAbility[i])
            {
                g_UiCashCharacter_AbilIcon[i].SetActive(true);
                g_UiCashCharacter_AbilIcon[i].transform.localPosition = new Vector3(fAbilityIconPosX[iAbility], fAbilityIconPosY,0f);
                iAbility++;
            }
            
        }
    }

    public void ShowReview()
    {
        StartCoroutine(_ShowReview());
    }

    /// <summary>
    /// 캐릭터 환공시 UI Price 
    /// </summary>
    public void ShowCharacterPriceUI(bool status)
    {
        // A negative stored price means a jewel price: -300 shows as 300 with the 59x50 jewel
        // icon. A price of 500 or 0 shows as gold with the 52x52 icon. Passing false just hides
        // the panel.
        int _iPrice = 0;
        string _sCurrencyImgName = string.Empty;
        int _iCurrencySpriteWidthSize = 0;
        int _iCurrencySpriteHeightSize = 0;
        if(status)
        {
            g_UiCh_Price.SetActive(status);
            if(CharSelect.m_iCurrentSelect_CharacterPrice < 0)
            {
                _iPrice = Mathf.Abs(CharSelect.m_iCurrentSelect_CharacterPrice);
                _sCurrencyImgName = "icon_jewel";
                _iCurrencySpriteWidthSize = 59;
                _iCurrencySpriteHeightSize = 50;
            }
            else
            {
                _iPrice = CharSelect.m_iCurrentSelect_CharacterPrice;
                _sCurrencyImgName = "icon_gold";
                _iCurrencySpriteWidthSize = 52;
                _iCurrencySpriteHeightSize = 52;
            }

            lbl_UiCh_Price.text = Utility.SetComma(_iPrice);
            sprite_UiCh_Price.spriteName = _sCurrencyImgName;
            sprite_UiCh_Price.width = _iCurrencySpriteWidthSize;
            sprite_UiCh_Price.height = _iCurrencySpriteHeightSize;
        }
        else
        {
            g_UiCh_Price.SetActive(status);
        }
    }

    /// <summary>
    /// Opens the store page, then after 1.5 seconds shows the confirmation, plays a sound and
    /// requests the review reward. Nothing checks what the user did in the store.
    /// </summary>
    IEnumerator _ShowReview()
    {
        Application.OpenURL("market://details?id=com.example.game");
        yield return new WaitForSeconds(1.5f);

        g_UiReview_Confirm.SetActive(true);

        Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("BuyCube");

        WebLink_Game.Instance.ReviewReward();
    }
}
