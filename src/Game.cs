/*
 * Runs one play session: Awake sets frame, touch and sleep settings, spawns the chosen character
 * and caches shared components, and Start resets the Global wave, score and kill counters and
 * picks the control scheme. Each SetWave call updates the wave labels. It may also queue a gold
 * goblin, a disguise monster and a trap. Then it starts one EnemyMake coroutine per monster, each
 * at a spawn point that SetNotDuplicationInt keeps distinct within the wave. EnemyMake shows a
 * danger marker for a second before the enemy appears. Update advances the clock only while
 * GameInfo_Cs reports the PLAY state, and SetGameScore adds to the score at once but updates its
 * label after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour
{
	public GameObject RespawnEffect;
	public GameObject g_PlayerHitFullImage;

    public GameObject g_Helper_Archer;
    public GameObject g_Helper_Wizard;
	public GameObject g_Tutorial;
    public GameObject g_UiContinue;
	public GameObject g_EffDisguise;

	public GameObject g_UIResult;
    public GameObject g_OperationPad_LEFT;
    public GameObject g_OperationPad_RIGHT;

	public Camera _mainCamera;        // 메인 카메라
  
    public StageSetting _stageSetting;
    public StageUpDirect _stageUpDir;

    //생성된 캐릭터 프리팹을 할당해줄 변수.
    public GameObject[] g_Player = new GameObject[Global.MaxCharacterCount];

    /// <summary>
    /// Used as the exclusive upper bound when MakeDisguiseMonster picks a tile, so it must not
    /// exceed the length of g_TileObject.
    /// </summary>
    public int TileCount = 48; //그라운드 타일위 적 생성 갯수
    public GameObject[] g_TileObject = new GameObject[48];

    /// <summary>
    /// Spawn points for wave monsters; SetWave draws indices 0 to 27 from these through
    /// SetNotDuplicationInt.
    /// </summary>
    public GameObject[] EResPawn = new GameObject[28];
    /// <summary>
    /// Enemy prefab table indexed by enemy index: 0 to 49 are placed and move, 50 to 99 rise and
    /// make a ranged attack, 100 to 119 rise and make a column attack, 119 is also the disguise
    /// monster and 120 the gold goblin.
    /// </summary>
    public GameObject[] oEnemy = new GameObject[200];    
    /// <summary>
    /// Element 0 marks index 49 and below, element 1 marks 50 to 99 and element 2 marks 100 to 119.
    /// </summary>
    public GameObject[] oDangerImage = new GameObject[3];   

	public UILabel lbl_StageCount;
	public UILabel lbl_StageIndex;
	public UILabel lbl_MonsterCnt;
	public UILabel lbl_EnemySpeed;
    public UILabel lbl_GameTimer;
    public UILabel lbl_GameScore;

    public GameObject g_ScoreTextParent;
    public GameObject g_ScoreText;

    private GameObject CurrentEffect;
    private float CurrentTime_m;
    private float CurrentTime_s;
    private float CurrentTime_ms;
    private float fCurrentTime = 0;    
    private Character _chararter;
    private CharValueInfo _charValue;
	private BGM_Sound _bgm_Sound;
	private C_Animation _aniMation;    

    /// <summary>
    /// Running total that DelayGameScore adds each delayed score into, so the label shows the sum
    /// of every score whose delay has passed.
    /// </summary>
    private int TempScore;
    /// <summary>
    /// Set by SetWave and read by EnemyMake only after the one-second warning, so a second SetWave
    /// within that second changes the speed of enemies still pending.
    /// </summary>
    private float TempEnemySpeed;
    public static UILabel lbl_MonsterKill;
    private int _RandValue;

    public List<GameObject> ListDangerImage = new List<GameObject>();
    /// <summary>
    /// Spawn indices reserved in the current SetWave call; SetWave clears it when the call ends.
    /// </summary>
    private ArrayList RandValue = new ArrayList();
    /// <summary>
    /// Result slot written by SetNotDuplicationInt and read right after each call.
    /// </summary>
    private int RandInt;

    public GameObject[] g_Trap = new GameObject[10];

    /// <summary>
    /// One-based tile numbers; InvokeTrap subtracts 1 before comparing, so entry 1 excludes tile
    /// index 0 and entry 48 excludes index 47.
    /// </summary>
    private int[] FourTrapNotValue = new int[]
    {
       1,2,3,4,5,6,7,8, // 1줄
       16,24,32,40, // 2줄 3줄 4줄 5줄
       48
    };

    private int[] NineTrapNotValue = new int[]
    {
       1,2,3,4,5,6,7,8, // 1줄
       16,24,32,40,48, // 2줄 3줄 4줄 5줄 6줄
       47,46,45,44,43,42,41,33,25,17,9, // 6줄 5줄 4줄 3줄 2줄     
    };

	/// <summary>
	/// Static, so both lists outlive this component and are shared by every instance; the spawn
	/// coroutines add only while their list is empty.
	/// </summary>
	public static List<GameObject> Lst_GoldGoblin = new List<GameObject>();
    public static List<GameObject> Lst_DisguiseMonster = new List<GameObject>();

	void Awake()
	{
		// 멀티터치 활성화
		Input.multiTouchEnabled = true;

		// Unity ignores targetFrameRate while vSync is on, so vSync is turned off first to let the
		// 30 fps cap apply.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;

		// 슬립기능 OFF
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// 게임시간 배속
		Time.timeScale = 1.0f;

		GameInfo_Cs.Instance.e_gameType = GameInfo_Cs.E_GameType.NOMAL_MODE;
		// Game type is set on the line above, so the ID is NOMAL_MODE (1) minus 1, which is 0.
		UserInfo.Instance.m_packet_GameResult.input_GameID = (int)GameInfo_Cs.Instance.e_gameType - 1;

        //플레이어 생성 : 플레이어 리스트 리스폰 포지션.
        MakePlayer();

		// These lookups run after MakePlayer so a character spawned there can already be found by
		// its tag.
		_bgm_Sound = GameObject.Find("BGMSound").GetComponent<BGM_Sound>();
		_chararter = GameObject.FindWithTag("PLAYER").GetComponent<Character>();
		_charValue = Global.m_gCurrentCharacter.GetComponent<CharValueInfo>();

		// Stored in a static so the static EnemyKillCountInCrease can reach the label without an
		// instance.
		lbl_MonsterKill = GameObject.Find("Label_Monster").GetComponent<UILabel>();
	}

	void Start()
	{
		BGM_Sound.Instance.SOUNDPLAY_BGM_STOP();

		CurrentTime_m = 0.0f;
		CurrentTime_s = 0.0f;
		CurrentTime_ms = 0.0f;

		//웨이브 진행 변수 초기화
		Global.GroupIndex = 0;
		Global.StageIndex = 0;
		Global.GroupStep = 0;

        Global.StageLevel = 1;
        Global.StageStep = 0;

		Global.Gold = 0;
        Global.EnemyKillCount = 0;

		Global.m_iGameScore = 0;

        ItemManager.m_iCurrentEquipItemPrice = 0;

        Character.m_bAchieveMoveCheck = false;

		_stageUpDir.SetStartDir();

	    Global.PLAYER_EQUIP_INDEX = Global.m_iCurrentCharacterIndex;
		
        if (lbl_MonsterKill != null)
        {
			// Index is ViewStageLevel minus 1 with no clamp here, unlike SetWave, so
			// ViewStageLevel must be at least 1 and within the array length.
			lbl_MonsterKill.text = "x " + Global.m_iDefault_MonsterKillScore[Global.ViewStageLevel - 1];
        }

        // Index 1 selects swipe, and 2 and 3 select the pad on the left or right side; any other
        // value leaves the control type as it was.
        if (Global.OPERATION_TYPE_INDEX == 1)
        {
            OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.SWIPE;
        }

        if (Global.OPERATION_TYPE_INDEX == 2)
        {
			OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
			g_OperationPad_LEFT.SetActive(true);
        }

        if (Global.OPERATION_TYPE_INDEX == 3)
        {
			OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
			g_OperationPad_RIGHT.SetActive(true);
        }
	}

	void Update()
	{
        GamePlayTimer();
	}

    /// <summary>
    /// Shows the tutorial prefab only when Global.TUTORIAL is 0, then enters PLAY, which starts
    /// GamePlayTimer counting.
    /// </summary>
    public void StartInit()
    {
        if (Global.TUTORIAL == 0)
        {
            Instantiate(g_Tutorial, new Vector3(300, 300, 300), Quaternion.identity);
        }

        GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.PLAY;
        BGM_Sound.Instance.SOUNDPLAY_BGM("battle01");
    }

    /// <summary>
    /// Leaving PLAY freezes the clock; ContinueReGame returns to PLAY without resetting
    /// fCurrentTime, so the time carries on.
    /// </summary>
    public void ContinueGameOver()
    {
        g_UiContinue.SetActive(true);
        
        GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.GAMEOVER;
    }

    public void ContinueReGame()
    {
        GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.PLAY;
    }

    public void GameOverInit()
    {
        BGM_Sound.Instance.SOUNDPLAY_BGM_STOP();
        
        GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.GAMEOVER;
    }

    /// <summary>
    /// Global.m_iGameScore gets the points at once, while the on-screen total waits 0.55 s in
    /// DelayGameScore. Type 0 shows "+N" at size 40, type 1 shows a clear bonus at size 60, and any
    /// other type leaves the prefab's label text unchanged.
    /// </summary>
    public void SetGameScore(int _getScore, Vector3 _target, int _type)
    {
        int FontSize = 0;
		FontSize = 40;

        Global.m_iGameScore += _getScore;
        StartCoroutine(DelayGameScore(0.55f, _getScore));

        GameObject _obj = Instantiate(g_ScoreText) as GameObject;
        _obj.transform.position = new Vector3(_target.x, _target.y, _target.z);

        UILabel labelGetScore = _obj.GetComponentInChildren<UILabel>();

        if (_type == 0)
        {
            labelGetScore.text = "+" + _getScore.ToString();
            labelGetScore.fontSize = FontSize;
        }
        else if (_type == 1)
        {
            labelGetScore.text = "ClearBonus x " + _getScore.ToString();
            labelGetScore.fontSize = FontSize + 20;
        }
    }

    private IEnumerator DelayGameScore(float _delay, int _getScore)
    {
        yield return new WaitForSeconds(_delay);

        // sc_Number stores the value minus S_NUMBER and adds it back on read, so these lines just
        // accumulate: scores 100 then 50 leave TempScore at 150 and the label at 150 with comma
        // formatting.
        GameInfo_Cs.Instance.sc_Number = _getScore;
        TempScore += GameInfo_Cs.Instance.sc_Number;
        GameInfo_Cs.Instance.sc_Number = TempScore;

		lbl_GameScore.text = Utility.SetComma(GameInfo_Cs.Instance.sc_Number);
    }

    private void GamePlayTimer()
    {
        int iConst_Ratio = 60;   // 60초 = 1분
        int TempIntLength = 2;

        if (GameInfo_Cs.Instance.e_gameState == GameInfo_Cs.GameState.PLAY)
        {
            // fCurrentTime holds the seconds within the current minute and is reset when it
            // reaches 60.
            fCurrentTime += Time.deltaTime;

            // Time.deltaTime is 0 while timeScale is 0, for example under OnPause, so with nothing
            // accumulated the labels are left alone.
            if (fCurrentTime == 0)
            {
                return;
            }

            //특정 조건을 만드는 이유는 아래 fCurrentTime.ToString().Substring(TempIntLength, 2); 에서 . 때문에 
            //자리수를 맞춰주기 위해서이다. 
            if ((int)fCurrentTime > 9)
            {
                TempIntLength = 3;
            }
            else
            {
                TempIntLength = 2;
            }

            // fCurrentTime 를 문자형으로 바꾸어서 뒤에 2자리만 String변수에 저장 
            string szTempMs = (fCurrentTime.ToString() + "000").Substring(TempIntLength, 2);

            CurrentTime_s = fCurrentTime;

            // At 60 seconds the minute counter goes up and the seconds accumulator starts again
            // from 0.
            if (CurrentTime_s >= iConst_Ratio)
            {
                fCurrentTime = 0f;
                CurrentTime_m++;
            }

            int minuts = (int)CurrentTime_m;
            int seconds = (int)CurrentTime_s;

            // D2 applies to int values only. The centisecond part szTempMs is a string, so it is shown
            // as it stands.
            lbl_GameTimer.text = string.Format("{0:D2}:{1:D2}:{2:D2}", minuts, seconds, szTempMs);
            // Same fields as the timer label without separators.
            Global.TotalGameTime = string.Format("{0:D2}{1:D2}{2:D2}", minuts, seconds, szTempMs);
        }
    }

	/// <summary>
	/// g_Player is indexed by m_iCurrentCharacterIndex minus 1, so the character index is one-based
	/// and must be between 1 and the array length.
	/// </summary>
	private void MakePlayer()
	{
		//선택된 캐릭터의 프리팹을 생성
		GameObject CharactorObject = Instantiate(g_Player[Global.m_iCurrentCharacterIndex - 1]) as GameObject;
        CharactorObject.transform.localPosition = new Vector3(-0.5f, 0, -0.5f);
        CharactorObject.transform.localScale = new Vector3(1, 1, 1);
	}

    /// <summary>
    /// ViewLevel is capped at 10 for the kill-score label only. Monster lookups cap the level at 5
    /// separately, and _monsterIndex is read at [level-1, GroupIndex, StageStep, i], so its last
    /// dimension must hold at least _monsterCount entries.
    /// </summary>
    public void SetWave(float _enemySpeed, int _monsterCount, int[, ,,] _monsterIndex)
	{
        int ViewLevel = Global.ViewStageLevel;

        if (ViewLevel > 10)
        {
            ViewLevel = 10;
        }

        if (lbl_MonsterKill != null)
        {
            lbl_MonsterKill.text = "x " + Global.m_iDefault_MonsterKillScore[ViewLevel - 1];
        }

        Global.StageIndex++;
		TempEnemySpeed = _enemySpeed;
		lbl_EnemySpeed.text = "EnemySpeed : " + TempEnemySpeed;
		
		lbl_StageCount.text = "GroupIndex : " + Global.GroupIndex;

		int MonsterCnt = _monsterCount;
		lbl_MonsterCnt.text = MonsterCnt.ToString();

        if (Global.bProbability(Global.m_fGoldGoblinProbability))
        {
            // The goblin reserves a spawn point through the same picker as the monsters, so no
            // monster in this wave lands on its point.
            SetNotDuplicationInt(0, 28);
            StartCoroutine(MakeGoldGoblin(RandInt));
        }

        if (Global.bProbability(Global.m_iDisguiseMakeProbability))
        {
            StartCoroutine(MakeDisguiseMonster());
        }

        FireTrap();

		for (int i = 0; i < MonsterCnt; i++)
		{
            // Each pick reserves a pair of adjacent points, and with 28 points only 14 picks can
            // succeed per wave, counting the goblin's.
            SetNotDuplicationInt(0, 28); // 몬스터 생성 위치

            int MonsterLevel = Global.ViewStageLevel;

            if (MonsterLevel > 5)
            {
                MonsterLevel = 5;
            }

            StartCoroutine(EnemyMake(RandInt, _monsterIndex[MonsterLevel - 1, Global.GroupIndex, Global.StageStep, i]));
		}

        // Each coroutine already received its spawn index as an argument, so clearing here only
        // frees the points for the next wave.
        RandValue.Clear();//위치 정보 초기화
	}

    /// <summary>
    /// Levels below 3 have a probability of 0 and also fail the level check. Random.Range(0, 3) on
    /// ints returns 0, 1 or 2, which pass sizes 1, 4 or 9 to InvokeTrap.
    /// </summary>
    private void FireTrap()
    {
        int _trapProbability = 0;

        if (Global.ViewStageLevel == 3)
        {
            _trapProbability = Global.m_fTrapInvokeProbability_01;
        }
        else if (Global.ViewStageLevel == 4)
        {
            _trapProbability = Global.m_fTrapInvokeProbability_02;
        }
        else if (Global.ViewStageLevel >= 5)
        {
            _trapProbability = Global.m_fTrapInvokeProbability_03;
        }

        if (Global.bProbability(_trapProbability) && Global.ViewStageLevel >= 3)
        {
            int trapIndex = Random.Range(0, 3);

            if (trapIndex == 0)
            {
                InvokeTrap(1);
            }
            else if (trapIndex == 1)
            {
                InvokeTrap(4);
            }
            else if (trapIndex == 2)
            {
                InvokeTrap(9);
            }
        }
    }

    //몬스터 만들고 리스트에 담기위해 Coroutine 사용
	IEnumerator EnemyMake(int Index, int EIndex)
	{
        GameObject g_CurrentDangerImage = null;

        Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("MonsterRespone");

        // Indices 10, 55 and 104 are replaced with a random variant that depends on StageLevel,
        // and the int Range excludes its upper bound. Example: level 1 turns 10 into 20, 21 or 22,
        // and 55 into 60 only. StageLevel values outside 1 to 4 keep the index unchanged.
        switch (Global.StageLevel)
        {
            case 1:
                if (EIndex == 10)
                {
                    EIndex = Random.Range(20, 23);
                }

                if (EIndex == 55)
                {
                    EIndex = Random.Range(60, 61);
                }

                if (EIndex == 104)
                {
                    EIndex = Random.Range(110, 112);
                }
                break;

            case 2:
                if (EIndex == 10)
                {
                    EIndex = Random.Range(23, 26);
                }

                if (EIndex == 55)
                {
                    EIndex = Random.Range(61, 63);
                }

                if (EIndex == 104)
                {
                    EIndex = Random.Range(110, 112);
                }
                break;

            case 3:
                if (EIndex == 10)
                {
                    EIndex = Random.Range(26, 28);
                }

                if (EIndex == 55)
                {
                    EIndex = Random.Range(63, 64);
                }

                if (EIndex == 104)
                {
                    EIndex = Random.Range(110, 112);
                }
                break;

            case 4:
                if (EIndex == 10)
                {
                    EIndex = Random.Range(28, 30);
                }

                if (EIndex == 55)
                {
                    EIndex = Random.Range(64, 65);
                }

                if (EIndex == 104)
                {
                    EIndex = Random.Range(112, 114);
                }
                break;
        }

        // Ranged and column enemies show their marker, rise from 2 units below the spawn point to
        // local y 0 in 0.2 s, then attack 0.5 s later. They are not added to Character.ArrayEnemy.
        if (EIndex >= 100 && EIndex <= 119 || EIndex >= 50 && EIndex <= 99)
        {
            float UpTime = 0.2f;    // move up time
            float AttackTime = 0.5f;    // attack delay time			

            if (EIndex >= 50 && EIndex <= 99)
            {
                g_CurrentDangerImage = oDangerImage[1];
            }
            else
            {
                g_CurrentDangerImage = oDangerImage[2];
            }

            GameObject TempDangerImage = (GameObject)Instantiate(g_CurrentDangerImage);
            TempDangerImage.transform.localPosition = EResPawn[Index].transform.position;
            TempDangerImage.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
            TempDangerImage.transform.localScale = new Vector3(1, 1, 1);
            ListDangerImage.Add(TempDangerImage);

            //위험표시 시간
            yield return new WaitForSeconds(1);

            //적이 밑에서 올라옴			
            GameObject CurrentEnum = (GameObject)Instantiate(oEnemy[EIndex]);
            CurrentEnum.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
            CurrentEnum.transform.localPosition = EResPawn[Index].transform.localPosition + new Vector3(0, -2, 0);
            CurrentEnum.transform.localScale = new Vector3(1f, 1f, 1f);

            iTween.MoveTo(CurrentEnum, iTween.Hash(
                        "y", 0,
                        "easeType", "easeInOutExpo",
                        "loopType", "once",
                        "time", UpTime,
                        "Islocal", true,
                        "oncomplete", "",
                        "oncompletetarget", this.gameObject
            ));

            yield return new WaitForSeconds(AttackTime);

            //적 공격
            EnemyAttack(CurrentEnum, EIndex, Index);
        }

        // Melee enemies appear in place after the one-second warning, take the current wave speed
        // and join Character.ArrayEnemy. Indices above 119 match neither branch and spawn nothing.
        if (EIndex <= 49)
        {
            g_CurrentDangerImage = oDangerImage[0];

            GameObject TempDangerImage = (GameObject)Instantiate(g_CurrentDangerImage);
            TempDangerImage.transform.localPosition = EResPawn[Index].transform.position;
            TempDangerImage.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
            TempDangerImage.transform.localScale = new Vector3(1, 1, 1);
            ListDangerImage.Add(TempDangerImage);

            //위험표시 시간
            yield return new WaitForSeconds(1);

            GameObject CurrentEnum = (GameObject)Instantiate(oEnemy[EIndex]);
            CurrentEnum.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
            CurrentEnum.transform.localPosition = EResPawn[Index].transform.localPosition;
            CurrentEnum.transform.localScale = new Vector3(1, 1, 1);
            CurrentEnum.GetComponent<Enemy>().EnemySpeed = TempEnemySpeed;
            Character.ArrayEnemy.Add(CurrentEnum);
        }
	}

    /// <summary>
    /// The animation field is overwritten on every call. Column attacks receive the spawn index the
    /// enemy came from.
    /// </summary>
    private void EnemyAttack(GameObject _enemy, int _eIndex, int _makeIndex)
    {
        _aniMation = _enemy.GetComponentInChildren<C_Animation>();
        _aniMation.PlayerAnim("attack");
        
        if (_eIndex >= 50 && _eIndex <= 99)
        {
            _enemy.GetComponent<Enemy>().RangeAttack();

            if (_eIndex == 50 || _eIndex == 51)
            {
                Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("MonsterAttack1");
            }
            else
            {
                Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("MonsterAttack1_1");
            }
        }
        else if (_eIndex >= 100 && _eIndex <= 119)
        {
            _enemy.GetComponent<Enemy>().ColumnAttack(_makeIndex);
        }
    }

    //몬스터 만들고 리스트에 담기위해 Coroutine 사용
    public IEnumerator MakeGoldGoblin(int Index)
    {
        // The empty-list check runs before the one-second wait; the goblin uses prefab 120 at the
        // spawn point reserved in SetWave.
        if (Lst_GoldGoblin.Count < 1)
        {
            yield return new WaitForSeconds(1);

            GameObject CurrentGoldGoblin = (GameObject)Instantiate(oEnemy[120]);
            CurrentGoldGoblin.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
            CurrentGoldGoblin.transform.localPosition = EResPawn[Index].transform.localPosition;
            CurrentGoldGoblin.transform.localScale = new Vector3(1, 1, 1);
            Lst_GoldGoblin.Add(CurrentGoldGoblin);
        }
    }

    //몬스터 만들고 리스트에 담기위해 Coroutine 사용
    public IEnumerator MakeDisguiseMonster()
    {
        // Only from view level 4 on. The tile is drawn from 0 to TileCount minus 1 without the
        // spawn reservation list, and the effect plays 0.5 s before prefab 119 appears facing 180
        // degrees.
        if (Global.ViewStageLevel >= 4)
        {
            int RandValue = Random.Range(0, TileCount);
            float MakeTime = 0.5f;

            if (Lst_DisguiseMonster.Count < 1)
            {
                //몬스터 등장 이펙트 생성
                GameObject CurrentEffDisguise = (GameObject)Instantiate(g_EffDisguise);
                CurrentEffDisguise.transform.localPosition = g_TileObject[RandValue].transform.localPosition;

                //몬스터 등장 대기시간
                yield return new WaitForSeconds(MakeTime);

                //몬스터 생성 사운드
                Sound_Effect.Instance.SOUNDPLAY_EFFECT("Magician");

                GameObject CurrentDisguiseMonster = (GameObject)Instantiate(oEnemy[119]);
                CurrentDisguiseMonster.transform.localEulerAngles = new Vector3(0, 180.0f, 0);
                CurrentDisguiseMonster.transform.localPosition = g_TileObject[RandValue].transform.localPosition;
                CurrentDisguiseMonster.transform.localScale = new Vector3(1, 1, 1);
                Lst_DisguiseMonster.Add(CurrentDisguiseMonster);
            }
        }
    }

    //중복되지 않는 위치 값 뽑기
    private void SetNotDuplicationInt(int min, int max)
    {
        RandInt = 0;
        bool bSelect = true;

        int TempRandInt = Random.Range(min, max);

        if (RandValue.Count > 0)
        {
            for (int i = 0; i < RandValue.Count; i++)
            {
                //중복 되는지 체크
                if (TempRandInt == (int)RandValue[i])
                {
                    SetNotDuplicationInt(min, max);  //다시 뽑기
                    bSelect = false;
                    break;
                }
            }
        }

        if (bSelect == true)
        {
            //1씩 증감하는 인덱스의 경우 겹치지않게 
            if(TempRandInt % 2 == 0)
            {
                RandValue.Add(TempRandInt + 1);
            }
            else
            {
                RandValue.Add(TempRandInt - 1);
            }
            
            RandValue.Add(TempRandInt);

            RandInt = TempRandInt;
        }
    }

	/// <summary>
	/// Achievements fire on exact counts of 10, 50 and 100, so each fires once as the count passes
	/// it. The label refresh uses ViewStageLevel minus 1 without a clamp.
	/// </summary>
	public static void EnemyKillCountInCrease()
	{
		Global.EnemyKillCount++;

		if (Global.EnemyKillCount == 10)
		{
			AchievementManager.Instance.AchievementComplete(4);
		}
		if (Global.EnemyKillCount == 50)
		{
			AchievementManager.Instance.AchievementComplete(5);
		}
		if (Global.EnemyKillCount == 100)
		{
			AchievementManager.Instance.AchievementComplete(6);
		}

        if (lbl_MonsterKill != null)
        {
			lbl_MonsterKill.text = "x " + Global.m_iDefault_MonsterKillScore[Global.ViewStageLevel - 1];
        }
	}

    /// <summary>
    /// The parameter hides the TileCount field. It picks a tile from 0 to 47 and, for sizes 4 and
    /// 9, draws again recursively until the tile is not in that size's exclusion list. Example:
    /// size 4 rejects index 15 (entry 16) but accepts 10 and spawns g_Trap[4] there. The size is
    /// also the g_Trap index.
    /// </summary>
    public void InvokeTrap(int TileCount)
    {
        _RandValue = Random.Range(0, 48); // 함정 위치

        if (TileCount == 4)
        {
            for (int i = 0; i < FourTrapNotValue.Length; i++)
            {
                if (_RandValue == FourTrapNotValue[i] - 1)
                {
                    InvokeTrap(TileCount);
                    return;
                }
            }

            GameObject CurrentTrap = (GameObject)Instantiate(g_Trap[TileCount]); // TileCount : 함정의 사이즈, 등급
            CurrentTrap.transform.localPosition = g_TileObject[_RandValue].transform.localPosition;
        }

        if (TileCount == 9)
        {
            for (int i = 0; i < NineTrapNotValue.Length; i++)
            {
                if (_RandValue == NineTrapNotValue[i] - 1)
                {
                    InvokeTrap(TileCount);
                    return;
                }
            }

            GameObject CurrentTrap = (GameObject)Instantiate(g_Trap[TileCount]); // TileCount : 함정의 사이즈, 등급
            CurrentTrap.transform.localPosition = g_TileObject[_RandValue].transform.localPosition;
        }
    }
}
