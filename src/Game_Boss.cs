using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Game_Boss : MonoBehaviour
{

	public int TileCount = 48;

	// Defualt : 2
	public GameObject[] g_Player				= new GameObject[Global.MaxCharacterCount];
	// Defualt : 48
	public GameObject[] g_TileObject			= new GameObject[48];
	// Defualt : 28                                         
	public GameObject[] EResPawn				= new GameObject[28];
	// Defualt : 200
	public GameObject[] oEnemy					= new GameObject[200];
	// Defualt : 3
	public GameObject[] oDangerImage			= new GameObject[3];
	// Defualt : 3
	public GameObject[] g_Boss					= new GameObject[Global.m_iMaxBossCount];
	// Defualt : 5
	public GameObject[] g_Map					= new GameObject[5];


	public 	GameObject 		RespawnEffect;
	// MainUI에 배치된 타워 이펙.
	public 	GameObject 		g_PlayerHitFullImage;
	// 캐릭터 공격당했을 시, 화면 테두리 이미지.
	public 	GameObject 		g_Helper_Archer;
	// Helper Archer
	public 	GameObject 		g_Helper_Wizard;
	// Helper Wizard
	public 	GameObject 		g_Tutorial;
	// Tutorial
	public 	GameObject 		g_UiContinue;
	// Continue UI
	public 	GameObject 		g_EffDisguise;
	// 가짜 몬스터 이펙트.
	public 	GameObject 		g_UIResult;
	// 결과창 UI
	public 	GameObject 		g_RandomItem;
	// Item
	public 	GameObject 		g_BossHPHalfEffect;
	// 보스 체력 50% 이펙트

	public 	GameObject 		g_BossSkillEffect;
	// 보스 스킬 이펙트 범위 표시.
	public 	GameObject		g_BossUnbeatableEffect;
	// 보스 무적 상태에서의 이펙트 표시
	public 	GameObject 		g_CurrentBossSkillEffect;
	// 현재 보스 스킬 이펙트 범위 표시.
	public 	GameObject		g_CurrentBossUnbeatableEffect;
	// 현재 보스 무적 상태에서의 이펙트 표시


	// Operation Pad
	public 	GameObject 		g_OperationPad_LEFT;
	public 	GameObject 		g_OperationPad_RIGHT;

	
	public 	GameObject[] 	g_Trap						= new GameObject[10];
	public 	GameObject[] 	g_DropObject				= new GameObject[10];

	public Camera _mainCamera;

	// stage 관련 정보.....
	public StageSetting _stageSetting;
	public StageUpDirect _stageUpDir;

	private GameObject CurrentEffect;

	int	  iItemMakeTime  = 30;
	int   iItemMakeCount = 3;

	ArrayList RandValue_itemPosX	= new ArrayList();
	ArrayList RandValue_itemPosY	= new ArrayList();

	// 타워 공격 당했을 때 경고 이미지.
	public	List<GameObject> ListDangerImage = new List<GameObject> ();
	
	ArrayList	RandValue					= new ArrayList();

	int 	[]	FourTrapNotValue			= new int[]{1,2,3,4,5,6,7,8,16,24,32,40,48};
	int 	[]	NineTrapNotValue			= new int[]{1,2,3,4,5,6,7,8,16,24,32,40,48,47,46,45,44,43,42,41,33,25,17,9};
	
	public enum E_BossState
	{
		IDLE,
		ALIVE,
		DIE
	}
	public E_BossState e_bossState;

	public struct BossScoreVar
	{
		public int 		iStack_GetDamage;
		public int 		iStack_SetDamage;
		public int 		iStack_ItemScore;
		public int 		iStack_MonsterKillCount;
		public int 		iValue_ItemScore;
		public int 		iValue_ClearBonus;
		public int 		iValue_MonsterKillScore;
		public float	iStack_PlaySeconds;
	}
	public BossScoreVar _bossScore;

	public UILabel lbl_StageCount;
	public UILabel lbl_StageIndex;
	public UILabel lbl_MonsterCnt;
	public UILabel lbl_EnemySpeed;
	public UILabel lbl_GameTimer;

	public UISlider slider_BossHp;
	public UISlider slider_BossHp_SUB;

	public static int	 m_iInputBossGameID;
	public static GameObject m_gCurrentBoss;
	public static string m_szBossName_01 = Cs_Localization.Instance.GetText(176);
	public static string m_szBossName_02 = Cs_Localization.Instance.GetText(177);
	public static string m_szBossName_03 = Cs_Localization.Instance.GetText(178);

	public static int    m_iGameID_BOSS_01 = 99;
	public static int    m_iGameID_BOSS_02 = 98;
	public static int    m_iGameID_BOSS_03 = 97;


	public static int    m_iSelectBossIndex = 0;

	// 보스 공격 딜레이 초를 결정하는 변수..
	public static int BossNomalAttackMaxDelay = 1;
	public static 	int Boss_GroupIndex = 0;		// 보스전중에 현재 Group이 속한 범위 0 < BOss_GroupIndex < 100

	public static bool m_bLastBossClear  = false;
	public static	bool m_bSummonState = false;

	public  int m_iCurrentBossStage = 0;
	public  int m_iBossCurrentHP_Precent = 0;

	// 보스 귀신신은 소환시 골드와 랜덤보이를 소환한다.
	public static List<GameObject> Lst_GoldGoblin = new List<GameObject>();

	// 가짜 몬스터
	public static List<GameObject> Lst_DisguiseMonster = new List<GameObject>();


	void Awake()
	{
		// 획수 설정...
		Input.multiTouchEnabled = true;
		
		// INTERVAL과 VSYNC의 규칙...
		QualitySettings.vSyncCount = 0;
		
		// Framre 세팅.
		#if UNITY_ANDROID || UNITY_IPHONE
		Application.targetFrameRate = 30;
		#endif
		
		// 전력 소모 스레드 사용 X
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// 시간 세팅 ( Debug... )
		Time.timeScale = 1.0f;
		
		GameInfo_Cs.Instance.e_gameType = GameInfo_Cs.E_GameType.BOSS_MODE;

		UserInfo.Instance.m_packet_GameResult.input_GameID = m_iInputBossGameID;

		// Player가 입는 무기 세팅.
		MakePlayer();

		_bgm_Sound  = GameObject.Find("BGMSound").GetComponent<BGM_Sound>();
		_chararter  = GameObject.FindWithTag("PLAYER").GetComponent<Character>();
		_charValue  = Global.m_gCurrentCharacter.GetComponent<CharValueInfo>();


	}

	void Start()
	{
		// 로그인 화면에서 실행된 노래를 종료 시킨다.
		BGM_Sound.Instance.SOUNDPLAY_BGM_STOP();

		// 효과음 레벨 설정
		Sound_Effect_Nine.Instance.SOUNDEFFECT_ON();

		CurrentTime_m			= 0;
		CurrentTime_s			= 0;
		CurrentTime_ms			= 0;

		Global.GroupIndex				= 0;
		Global.StageIndex				= 0;
		Global.GroupStep					= 0;
		
		Global.StageLevel				= 1;
		Global.StageStep					= 0;
		Global.Gold						= 0;
		Global.EnemyKillCount			= 0;

		// 타워 히트 카운트 세팅.
		_bossScore.iStack_GetDamage = 0;

		// 적에게 가한 타워 타격 횟수 카운트 세팅.
		_bossScore.iStack_SetDamage = 0;

		// Stage 입장 후 클리어까지 경과 시간.
		_bossScore.iStack_PlaySeconds = 0;

		// 처치한 몬스터 수 ( 보스는 매 스테이지 마다 카운트 하며 초기화 하지 않는다. )
		_bossScore.iStack_MonsterKillCount = 0;

		// 클리어 보너스 초기 세팅값.
		_bossScore.iValue_ClearBonus = 60 * 1000;

		// 스테이지당 아이템 획득 개수.
		_bossScore.iStack_ItemScore = 0;

		// 스테이지당 아이템 1개 획득시 마다 증가 시키는 값.
		_bossScore.iValue_ItemScore = 1500;

		// 몬스터 1마리 죽일 때마다 상승시킬 스코어 값.
		_bossScore.iValue_MonsterKillScore = 100;

		m_iBossCurrentHP_Precent = 100;

		// 현재 보스는 첫번째 스테이지.
		m_iCurrentBossStage = 1;

		ItemManager.m_iCurrentEquipItemPrice  = 0;

		Character.m_bAchieveMoveCheck = false;

		m_bLastBossClear  = false;

		// Stage가 오를때 마다 방향을 변경시켜 준다.
		_stageUpDir.SetStartDir();

		// 캐릭터의 업적었던 정보들을 변경시킨다.
		Global.PLAYER_EQUIP_INDEX = Global.m_iCurrentCharacterIndex;

		BossClear(Game_Boss.m_iSelectBossIndex);

		// 컨트롤 타입 = 스와이프
		if(Global.OPERATION_TYPE_INDEX == 1)
		{
			OptionManager.Instance.e_ControlType 
						= OptionManager.E_ControlType.SWIPE;
		}

		// 컨트롤 타입 = 패드
		if(Global.OPERATION_TYPE_INDEX == 2)
		{
			OptionManager.Instance.e_ControlType 
						= OptionManager.E_ControlType.PAD;
			
			// 좌측정렬
			g_OperationPad_LEFT.SetActive(true);
		}
		
		// 컨트롤 타입 = 패드
		if(Global.OPERATION_TYPE_INDEX == 3)
		{
			OptionManager.Instance.e_ControlType 
					= OptionManager.E_ControlType.PAD;
			
			// 우측정렬
			g_OperationPad_RIGHT.SetActive(true);
		}
	}


	void Update()
	{
		GamePlayTimer();
	}

	public void StartInit()
	{
		// 시작전 잠시 움직이지 못 하게 한다.
		if(Global.TUTORIAL_BOSS == 0)
			Instantiate(g_Tutorial, new Vector3(300,300,300),Quaternion.identity);
		
		
		// Game State 전환
		GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.PLAY;

		
		// 아이템 소환
		InvokeRepeating("MakeItem",iItemMakeTime,iItemMakeTime);
		
	}
	
	public TweenAlpha[] _tweenAlpha = new TweenAlpha[3];
	public void StartUITween()
	{
		for(int i=0; i<3; i++)
		{
			_tweenAlpha[i].enabled = true;
		}
	}

	public void ContinueGameOver()
	{
		g_UiContinue.SetActive(true);
		GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.GAMEOVER;
	}
	
	public void ContinueReGame()
	{
		GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.PLAY;
		
		_bossScore.iStack_GetDamage = 0;
	}

	public void GameOverInit()
	{
		// Boss BGM.....
		BGM_Sound.Instance.SOUNDPLAY_BGM_STOP();
		CancelInvoke("MakeItem");
		
		
		// 체력이 다 달면 게임 종료..
		GameInfo_Cs.Instance.e_gameState = GameInfo_Cs.GameState.GAMEOVER;
	}

	public void BossClear(int _bossIndex)
	{
		StartCoroutine(_BossClear(_bossIndex));
	}
	IEnumerator _BossClear(int _bossIndex)
	{
		// 이전에 존재하던 맵을 저장할 변수.
		GameObject TempMap = null;
		
		// 린사 다음에 보여질 보스 맵을 저장할 변수.
		GameObject NextMap = null;
		
		TempMap = g_Map[0];
		
		yield return new WaitForSeconds(1.0f);
		
		// 3_scene_change.prefab
		TempMap.transform.FindChild("fog_scene_change").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		// 3_Boss_spirit.prefab
		GameObject CurrentBoss = Instantiate(g_Boss[_bossIndex-1]) as GameObject;
		
		yield return new WaitForSeconds(2.0f);
		
		// 3_scene_change.prefab
		TempMap.transform.FindChild("fog_scene_change").gameObject.SetActive(false);
		
	}

	void GamePlayTimer()
	{
		int iConst_Ratio  = 60;
		int TempIntLength = 2;

		if(GameInfo_Cs.Instance.e_gameState == GameInfo_Cs.GameState.PLAY )
		{
			szTempMs = string.Empty;
		
			fCurrentTime += Time.deltaTime;
			
			_bossScore.iStack_PlaySeconds = _bossScore.iStack_PlaySeconds + Time.deltaTime;
			
			if(fCurrentTime == 0)
			{
				return;
			}

			if((int)fCurrentTime > 9)
			{
				TempIntLength = 3;
			}else{
				TempIntLength = 2;
			}

			try{
				szTempMs = fCurrentTime.ToString().Substring(TempIntLength,2);	
			}catch(Exception e)
			{
				// 에러의 경우 아무것도 하지 마라.
				// e.g) Index out of range Exception
			}
			
			CurrentTime_s			= fCurrentTime;

			
			if(CurrentTime_s >= iConst_Ratio)
			{
				fCurrentTime = 0;
				CurrentTime_m++;
			}
			
			int iMinute = ((int)CurrentTime_m);


			int iSecond  = ((int)CurrentTime_s);

			lbl_GameTimer.text = 
						
				string.Format("{0:D2}:{1:D2}:{2:D2}",iMinute,iSecond,szTempMs);
			
			// Score용 데이터...
			Global.TotalGameTime = string.Format("{0:D2}{1:D2}{2:D2}",iMinute,iSecond,szTempMs);
		}
	}

	float CurrentTime_m;
	float CurrentTime_s;
	float CurrentTime_ms;

	float fCurrentTime ;

	void MakePlayer()
	{
		GameObject CharactorObject = Instantiate(g_Player[Global.m_iCurrentCharacterIndex-1]) as GameObject;
		CharactorObject.transform.localPosition = new Vector3(-0.5f,0f,-0.5f);
		CharactorObject.transform.localScale = new Vector3(1,1,1);
	}

	private Character _chararter;
	private CharValueInfo _charValue;

	private BGM_Sound        _bgm_Sound;
	
	private C_Animation 	_aniMation;

	string szTempMs;

	public void SetWave(float _enemySpeed,int _monsterCount,int[,,,] _monsterIndex)
	{
		Global.StageIndex++;
		TempEnemySpeed = _enemySpeed;
		lbl_EnemySpeed.text =  "EnemySpeed : " + TempEnemySpeed;
		lbl_StageCount.text =  "GroupIndex : " + Global.GroupIndex;
		
		
		
		int iMonsterCnt = _monsterCount;
		lbl_MonsterCnt.text = iMonsterCnt.ToString();
		
		
		// i < MonsterCount
		for(int i=0; i<iMonsterCnt; i++)
		{
			SetNotDuplicationInt(0,28);
			
			StartCoroutine(EnemyMake(RandInt,_monsterIndex[ m_iSelectBossIndex-1 ,Global.GroupIndex,Global.StageStep, i]));
		}
		RandValue.Clear();
	}

	float TempEnemySpeed;

	// 커스텀 보스 소환.. 3경우...
	public void CustomSummon(int _monsterCount,int _monsterIndex,int MaxArray)
	{
		int iMonsterCnt = _monsterCount;
		
		for(int i=0; i<iMonsterCnt; i++)
		{
			SetNotDuplicationInt(0,MaxArray);
			StartCoroutine(EnemyMake(RandInt, _monsterIndex));
		}
		
		RandValue.Clear();
	}

	public void MakeItem()
	{// 아이템 상자 생성 입니다.

		Sound_Effect_Nine.Instance.SOUNDPLAY_EFFECT("Itembox");

		for(int i=0; i<iItemMakeCount; i++)
		{
			RandValue_itemPosX.Add( Character.m_iCurrentMatrix_Num_X - i);
			RandValue_itemPosY.Add( Character.m_iCurrentMatrix_Num_Y - i);
			SetNotDuplicationItemPosX(0,Global.m_fMapPosX.Length);
			SetNotDuplicationItemPosY(0,Global.m_fMapPosZ.Length);

			GameObject g_Item = Instantiate(g_RandomItem) as GameObject;
			g_Item.transform.localPosition = new Vector3(Global.m_fMapPosX[RandInt_itemPosX],0,Global.m_fMapPosZ[RandInt_itemPosY]);
			
		}
		RandValue_itemPosX.Clear();
		RandValue_itemPosY.Clear();

	}


	public IEnumerator MakeGoldGoblin( int Index)
	{
		if(Lst_GoldGoblin.Count < 1)
		{
			float EnemyMakeTime		= 1f;

			yield return new WaitForSeconds(EnemyMakeTime);
			
			// 3_Monster_boss_golgoblin.prefab
			GameObject CurrentGoldGoblin =  Instantiate(oEnemy[120])  as GameObject;
			CurrentGoldGoblin.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
			CurrentGoldGoblin.transform.localPosition    = EResPawn[Index].transform.localPosition;
			CurrentGoldGoblin.transform.localScale       = new Vector3(1,1,1);

			Lst_GoldGoblin.Add(CurrentGoldGoblin);

		}

	}

	// 가짜 몬스터 생성.
	public IEnumerator MakeDisguiseMonster(int TileIndex)
	{
		int RandValue		    = UnityEngine.Random.Range(0, TileCount);
		
		float MakeTime			= 0.5f;
		
		GameObject CurrentEffDisguise = Instantiate(g_EffDisguise) as GameObject;
		
		CurrentEffDisguise.transform.localPosition = g_TileObject[TileIndex].transform.localPosition;
		
		yield return new WaitForSeconds(MakeTime);
		
		GameObject CurrentDisguiseMonster = Instantiate(oEnemy[121])  as GameObject;
		
		CurrentDisguiseMonster.transform.localEulerAngles = new Vector3(0,180,0);
		CurrentDisguiseMonster.transform.localPosition    = g_TileObject[TileIndex].transform.localPosition;
		CurrentDisguiseMonster.transform.localScale       = new Vector3(1,1,1);

		CurrentDisguiseMonster.GetComponent<Enemy>().LineAttack();

		Lst_DisguiseMonster.Add(CurrentDisguiseMonster);
	}



	IEnumerator EnemyMake(int Index,int EIndex)
	{//적 만들기 쿠킹쿠킹 쿠킹 ...
		float EnemyNoticeTime		= 1f;
		
		GameObject g_CurrentDangerImage = null;

		if(EIndex != 59)
			Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("MonsterRespone");

		if( (EIndex >= 100 && EIndex <= 119) ||
		   (EIndex >= 50    && EIndex <= 99))
		{
			float fUpTime		  = 0.2f;

			float fAttackTime	  = 0.5f;

			//범위 보스의 경우 공격 범위 3 * 1 이다.
			if(EIndex >= 50 && EIndex <= 99)
			{
				g_CurrentDangerImage   = oDangerImage[1];
				
			}else{
				g_CurrentDangerImage   = oDangerImage[2];
			}

			//위험 이미지 생성.
			GameObject TempDangerImage			= Instantiate(g_CurrentDangerImage) as GameObject;
			TempDangerImage.transform.localPosition		= EResPawn[Index].transform.position;
			TempDangerImage.transform.localEulerAngles	= EResPawn[Index].transform.localEulerAngles;
			TempDangerImage.transform.localScale        = new Vector3(1,1,1);
			ListDangerImage.Add(TempDangerImage);

			ActiveFalseTime activeTime = TempDangerImage.GetComponent<ActiveFalseTime>();

			// 테일 어택~
			if(EIndex == 102 && GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
			{
				fAttackTime          = 0.6f;
				EnemyNoticeTime      = fAttackTime; 
				activeTime.Time      = fAttackTime;
			}

			yield return new WaitForSeconds(EnemyNoticeTime);
			
			// 로링 스톤 일시.(돌이 내려오는 소리.)
			if(EIndex == 59)
				Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("2Boss_Rollingstone");

			GameObject CurrentEnum    = Instantiate(oEnemy[EIndex])  as GameObject;
			CurrentEnum.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
			CurrentEnum.transform.localPosition    = EResPawn[Index].transform.localPosition + new Vector3(0,-2,0);
			CurrentEnum.transform.localScale       = new Vector3(1,1,1);

			// Boss 등장시에만 튀어나오는 효과.
			iTween.MoveTo(CurrentEnum, iTween.Hash("y", 0,
													"easeType", "easeInOutExpo",
													"loopType", "once",
				                                	"time", fUpTime,
				                                	"Islocal", true,
				                                	"oncomplete", "",
				                                    "oncompletetarget", this.gameObject ));
			
			yield return new WaitForSeconds(fAttackTime);
			
			// 몬스터 공격 모션...
			EnemyAttack(CurrentEnum,EIndex,Index);
		}
		
		
		//몬스터 일반적인 이동일때
		if(EIndex <= 49)
		{

			g_CurrentDangerImage   = oDangerImage[0];

			//위험 이미지 생성.
			GameObject TempDangerImage			= Instantiate(g_CurrentDangerImage) as GameObject;
			TempDangerImage.transform.localPosition		= EResPawn[Index].transform.position;
			TempDangerImage.transform.localEulerAngles	= EResPawn[Index].transform.localEulerAngles;
			TempDangerImage.transform.localScale        = new Vector3(1,1,1);
			ListDangerImage.Add(TempDangerImage);

			yield return new WaitForSeconds(EnemyNoticeTime);
				
			GameObject CurrentEnum										= Instantiate(oEnemy[EIndex])  as GameObject;
			CurrentEnum.transform.localEulerAngles		= EResPawn[Index].transform.localEulerAngles;
			CurrentEnum.transform.localPosition				= EResPawn[Index].transform.localPosition;
			CurrentEnum.transform.localScale					= new Vector3(1,1,1);
			
			CurrentEnum.GetComponent<Enemy>().EnemySpeed = TempEnemySpeed;
				
			Character.ArrayEnemy.Add(CurrentEnum);
		}
	}

	void EnemyAttack(GameObject _enemy,int _eIndex, int _makeIndex)
	{
		_aniMation = _enemy.GetComponentInChildren<C_Animation>();
		// NIULL EXCEPTION 정리문...
		if(_aniMation != null)
			_aniMation.PlayerAnim("attack");
		
		
		// 몬스터-범위공격
		if(_eIndex >= 50 && _eIndex <= 99 )
		{
			_enemy.GetComponent<Enemy>().RangeAttack();

			if(_eIndex == 50 || _eIndex == 51)
			{
				Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("MonsterAttack1");
			}else if(_eIndex != 59){

				Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("MonsterAttack1_1");
			}
		}
		
		if(_eIndex >= 100 && _eIndex <= 119 )
		{
			_enemy.GetComponent<Enemy>().ColumnAttack(_makeIndex);
		}
		
		//몬스터 일직선 공격.
		if(_eIndex == 121 )
		{
			_enemy.GetComponent<Enemy>().LineAttack();
		}
	}
	
	int RandInt_itemPosX;
	int RandInt_itemPosY;
	int RandInt;
	
	void SetNotDuplicationItemPosX(int min, int max)
	{
		bool bSelect	= true;
		int TempRandInt	= UnityEngine.Random.Range(min, max);
		
		if(RandValue_itemPosX.Count > 0)
		{
			for(int i=0; i<RandValue_itemPosX.Count; i++)
			{
				if(TempRandInt == (int)RandValue_itemPosX[i])
				{
					SetNotDuplicationItemPosX(min,max);
					bSelect = false;
					break;
				}
			}
		}
		if(bSelect)
		{
			RandValue_itemPosX.Add(TempRandInt);
			RandInt_itemPosX = TempRandInt;
		}
	}
	
	
	
	void SetNotDuplicationItemPosY(int min, int max)
	{
		bool bSelect	= true;
		int TempRandInt	= UnityEngine.Random.Range(min, max);
		
		if(RandValue_itemPosY.Count > 0)
		{
			for(int i=0; i<RandValue_itemPosY.Count; i++)
			{
				if(TempRandInt == (int)RandValue_itemPosY[i])
				{
					SetNotDuplicationItemPosY(min,max);
					bSelect = false;
					break;
				}
			}
		}
		if(bSelect)
		{
			RandValue_itemPosY.Add(TempRandInt);
			RandInt_itemPosY = TempRandInt;
		}
	}
	
	public void FireDropObject()
	{
		
		int Probability = 100;
		
		if(Global.bProbability(Probability))
		{
			int dropIndex = UnityEngine.Random.Range(0,3);
			
			if(dropIndex == 0)
			{
				InvokeDropObject(1);
				
			}else if(dropIndex == 1)
			{
				InvokeDropObject(4);
				
			}else if(dropIndex == 2)
			{
				InvokeDropObject(9);
			}
		}
	}

	// 특정 조건이 충족될 시 타일 트랩을 소환한다.
	void FireTrap()
	{
		int iProbability = 0;
		
		if(Global.ViewStageLevel == 3)
		{
			iProbability = Global.m_fTrapInvokeProbability_01;
		}else if(Global.ViewStageLevel == 4)
		{
			iProbability = Global.m_fTrapInvokeProbability_02;
		}else if(Global.ViewStageLevel >= 5)
		{
			iProbability = Global.m_fTrapInvokeProbability_03;
		}
		
		if(Global.bProbability(iProbability))
		{
			if(Global.ViewStageLevel >= 3)
			{
				int trapIndex = UnityEngine.Random.Range(0,3);
				
				if(trapIndex == 0)
				{
					InvokeTrap(1);
					
				}else if(trapIndex == 1)
				{
					InvokeTrap(4);
					
				}else if(trapIndex == 2)
				{
					InvokeTrap(9);
				}
			}
		}
	}
	
	
	void SetNotDuplicationInt(int min, int max)
	{
		bool bSelect	= true;
		int TempRandInt	= UnityEngine.Random.Range(min,max);
		
		if(RandValue.Count > 0)
		{
			for(int i=0; i<RandValue.Count; i++)
			{
				if(TempRandInt == (int)RandValue[i])
				{
					SetNotDuplicationInt(min,max);
					bSelect = false;
					break;
				}
			}
		}
		
		if(bSelect)
		{
			if(TempRandInt % 2 == 0) 	RandValue.Add(TempRandInt+1);
			else 				 	RandValue.Add(TempRandInt-1);

			RandValue.Add(TempRandInt);
			RandInt = TempRandInt;
		}
	}




	public static	void EnemyKillCountInCrease()
	{
		Global.EnemyKillCount++;
		
		if(Global.EnemyKillCount == 10)
		{
			AchievementManager.Instance.AchievementComplete(4);
		}else if(Global.EnemyKillCount == 50)
		{
			AchievementManager.Instance.AchievementComplete(5);
		}else if(Global.EnemyKillCount == 100)
		{
			AchievementManager.Instance.AchievementComplete(6);
		}
	}

	int _RandValue				= 0;
	public void InvokeTrap(int TileCount)
	{
		_RandValue		    = UnityEngine.Random.Range(0, 48);
		
		if(TileCount == 4)
		{
			
			for(int i=0; i<FourTrapNotValue.Length; i++)
			{
				if(_RandValue == FourTrapNotValue[i]-1)
				{
					InvokeTrap(TileCount);
					return;
				}
			}
			
			GameObject CurrentTrap 									= Instantiate(g_Trap[TileCount])  as GameObject;
			CurrentTrap.transform.localPosition 	= g_TileObject[_RandValue].transform.localPosition;
			
		}else if(TileCount == 9)
		{
			
			for(int i=0; i<NineTrapNotValue.Length; i++)
			{
				if(_RandValue == NineTrapNotValue[i]-1)
				{
					InvokeTrap(TileCount);
					return;
				}
			}
			
			GameObject CurrentTrap 									= Instantiate(g_Trap[TileCount])  as GameObject;
			CurrentTrap.transform.localPosition 	= g_TileObject[_RandValue].transform.localPosition;
		}
	}

	public void InvokeDropObject(int TileCount)
	{
		_RandValue		    = UnityEngine.Random.Range(0, 48);
		
		if(TileCount == 1)
		{
			GameObject CurrentTrap 									= Instantiate(g_DropObject[TileCount])  as GameObject;
			CurrentTrap.transform.localPosition 	= g_TileObject[_RandValue].transform.localPosition;
			
		}else if(TileCount == 4)
		{
			
			for(int i=0; i<FourTrapNotValue.Length; i++)
			{
				if(_RandValue == FourTrapNotValue[i]-1)
				{
					InvokeDropObject(TileCount);
					return;
				}
			}
			
			GameObject CurrentTrap 									= Instantiate(g_DropObject[TileCount])  as GameObject;
			CurrentTrap.transform.localPosition 	= g_TileObject[_RandValue].transform.localPosition;
			
		}else if(TileCount == 9)
		{
			
			for(int i=0; i<NineTrapNotValue.Length; i++)
			{
				if(_RandValue == NineTrapNotValue[i]-1)
				{
					InvokeDropObject(TileCount);
					return;
				}
			}
			
			GameObject CurrentTrap 									= Instantiate(g_DropObject[TileCount])  as GameObject;
			CurrentTrap.transform.localPosition 	= g_TileObject[_RandValue].transform.localPosition;
		}
	}

	// 보스 몬스터 전용 플레이어 사망 함수....
	public void BossDie()
	{// 보스 몬스터 에의해 플레이어가 죽었을 때 실행되는 함수입니다.
		Global.m_gCurrentCharacter.collider.enabled = false;
		
		slider_BossHp.value = 0;
	}

	public void HP_Slider_Decline(int CurrentHP,int MaxStartHp,float _enemyDamage)
	{
		StartCoroutine(_HP_Slider_Decline(CurrentHP,MaxStartHp,_enemyDamage));
	}
	public void HP_Slider_Increase(int CurrentHP,int MaxStartHp,float _IncreaseHp)
	{
		StartCoroutine(_HP_Slider_Increase(CurrentHP,MaxStartHp,_IncreaseHp));
	}
	
	
	public IEnumerator _HP_Slider_Decline(int CurrentHP,int MaxStartHp,float _enemyDamage)
	{
		float fRemainGage = (float)CurrentHP / (float)MaxStartHp;

		if(CurrentHP <= 0)
		{
			fRemainGage = 0;

			slider_BossHp.value = 0;


		}

		slider_BossHp.value = fRemainGage;
		
		yield return new WaitForSeconds(0.3f);
		
		while(fRemainGage < slider_BossHp_SUB.value)
		{
			slider_BossHp_SUB.value -= 0.555f * Time.deltaTime;
			
			yield return new WaitForSeconds(0.005f);
		}
	}
	
	public IEnumerator _HP_Slider_Increase(int CurrentHP,int MaxStartHp,float _IncreaseHp)
	{
		float fIncreaseGage = (float)CurrentHP / (float)MaxStartHp;

		if(fIncreaseGage >= 1.0f)
		{
			fIncreaseGage = 1.0f;

			slider_BossHp.value = 1.0f;
		}else{

			
			while(fIncreaseGage > slider_BossHp.value)
			{
				slider_BossHp.value += 0.14f*Time.deltaTime;
				
				yield return null;
				if(fIncreaseGage < slider_BossHp.value)
				{
					slider_BossHp.value = fIncreaseGage;
					yield return null;
				}
				
			}
		}
	}
	




	

	public void InvokeHalfTrap()
	{
		// 보스 체력이 50%가 되었을 때 특정 타일 트랩을 작동시킨다.
		if(m_iInputBossGameID == m_iGameID_BOSS_02)
		{
			int 	iRandTile_X 		= UnityEngine.Random.Range(0,Global.m_fMapPosX.Length-1);
			int 	iRandTile_Z 		= UnityEngine.Random.Range(1,Global.m_fMapPosZ.Length);
			
			HalfHPTrap(4,Global.m_fMapPosX[iRandTile_X],0,Global.m_fMapPosZ[iRandTile_Z]);
		}
		else if(m_iInputBossGameID == m_iGameID_BOSS_03)
		{
			int 	iRandTile_X 		= UnityEngine.Random.Range(1,Global.m_fMapPosX.Length-1);
			int 	iRandTile_Z 		= UnityEngine.Random.Range(1,Global.m_fMapPosZ.Length-1);
			
			HalfHPTrap(9,Global.m_fMapPosX[iRandTile_X],0,Global.m_fMapPosZ[iRandTile_Z]);
		}
		
		
	}
	
	public void HalfHPTrap(int TrapTileCount,float MakePosX,float MakePosY,float MakePosZ)
	{
		GameObject halfHPTrap				= Instantiate(g_Trap[TrapTileCount])  as GameObject;
		halfHPTrap.transform.localPosition	= new Vector3(MakePosX,MakePosY,MakePosZ);
	}
	
	public void GetShowResult()
	{
		_chararter.ShowResult(1.6f);
	}
	
	public void OnPause()
	{
		Time.timeScale = 0.0f;
	}

	public void OffPause()
	{
		Time.timeScale = 1.0f;
	}
	
	public void CamaraShake(float _force,float _time)
	{
		iTween.ShakePosition(_mainCamera.gameObject, iTween.Hash("x", _force, "y",_force,
			                                                       "easeType", "easeOutExpo",
			                                                       "loopType", "once",
			                                                       "time", _time,
			                                                       "Islocal", true));
	}

	
	public void BossSkillEffectMake()
	{
		
		if(g_CurrentBossSkillEffect == null)
		{
			g_CurrentBossSkillEffect = Instantiate(g_BossSkillEffect) as GameObject;
			
			// Boss 01
			if(m_iSelectBossIndex == 1)
			{
				g_CurrentBossSkillEffect.transform.localPosition = new Vector3(-0.25f,0f,1.822597f);
			}else
			
			// Boss 02
			if(m_iSelectBossIndex == 2)
			{
				g_CurrentBossSkillEffect.transform.localPosition = new Vector3(-0.25f,0f,1.822597f);
			}else
			
			// Boss 03
			if(m_iSelectBossIndex == 3)
			{
				g_CurrentBossSkillEffect.transform.localPosition = new Vector3(-0.25f,0f,2.5f);
			}
		}
	}
	
	public void BossSkillEffectClear()
	{
		if(g_CurrentBossSkillEffect != null)
		{
			Destroy(g_CurrentBossSkillEffect);
		}
	}
	
	
	public void BossUnbeatableEffectMake()
	{
		if(g_CurrentBossUnbeatableEffect == null)
		{
			g_CurrentBossUnbeatableEffect                 = Instantiate(g_BossUnbeatableEffect) as GameObject;
		}
		
		// Boss 01
		if(m_iSelectBossIndex == 1)
		{
			g_CurrentBossUnbeatableEffect.transform.localPosition = new Vector3(-0.25f,0f,1.852597f);
		}else
			
			// Boss 02
			if(m_iSelectBossIndex == 2)
		{
			g_CurrentBossUnbeatableEffect.transform.localPosition = new Vector3(-0.25f,0f,1.852597f);
		}else
			
			// Boss 03
			if(m_iSelectBossIndex == 3)
		{
			g_CurrentBossUnbeatableEffect.transform.localPosition = new Vector3(-0.25f,0f,2.55f);
		}
	}
	
	public void BossUnbeatableEffectClear()
	{
		if(g_CurrentBossUnbeatableEffect != null)
		{
			Destroy(g_CurrentBossUnbeatableEffect);
		}
	}
}
