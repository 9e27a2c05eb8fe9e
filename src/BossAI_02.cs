/*
 * Drives a grid boss fight: it spawns column, drop, half-field and trap hazards, plays attack
 * motions, and tracks the boss's HP and death. Start begins a loop in which NomalAttack waits and
 * then starts NomalColumnAttackType. That coroutine runs one randomly chosen pattern, returns to
 * IDLE, asks ConditionAttack whether an HP threshold should start a summon or drop phase, and
 * restarts NomalAttack. Separately, a timer in _LethalAttack_Boss02 waits for IDLE and then runs a
 * scripted combo. The shared field e_Attack_Patten keeps these flows from overlapping. Coroutines
 * that must be cancellable are started and stopped by string name.
 */
using UnityEngine;
using System.Collections;	

public class BossAI_02 : MonoBehaviour {
	
	
	[System.NonSerialized]
	public bool m_bLethalAttack					= false;	//	진짜 살인기 스킬
	[System.NonSerialized]
	public bool m_bDropState					= false;	//	Drop 현재 활성화 되고 있는지
	
	/// <summary>
	/// Any Inspector value is replaced in Awake by the scene object found by name.
	/// </summary>
	public GameObject	g_GameManager;
	public GameObject	g_DestroyEffect;
	public GameObject	g_HalfObject;
	
	public GameObject	g_DropObject;

	[System.NonSerialized]
	public e_ATTACK_PATTEN e_Attack_Patten = e_ATTACK_PATTEN.IDLE;

	public enum e_ATTACK_PATTEN
	{
		IDLE = 0,// 멈추기
		NOMAL_ATTACK,
		CONSECUTIVE_ATTACK_01,//  연속 공격 Type
		CONSECUTIVE_ATTACK_02,// 좌 우 공격 Type
		BOTHHAND_ATTACK_01,//양손 공격 Type
		BOTHHAND_ATTACK_02,//양손 공격 Type

		/// <summary>
		/// ConditionAttack picks this for odd threshold indices and then runs the summon phase in
		/// ConditionAttack_Boss_01.
		/// </summary>
		CONDITION_ATTACK_01,
		/// <summary>
		/// ConditionAttack picks this for even threshold indices and then runs
		/// ConditionAttack_Boss_02.
		/// </summary>
		CONDITION_ATTACK_02,// drop 공격 
			
		LETHAL_ATTACK		//	살인기
	}
	
	GameObject CurrentEffect;
	
	int iConditionAttackFlag = 0;

	/// <summary>
	/// Filled from BossData in BossInit. It is passed as the full-HP value to HP_Slider_Decline on
	/// every hit.
	/// </summary>
	int i_StartHp = 0;
	int i_CurrentHp = 0;
	
	int i_StartDamage = 0;
	int i_CurrentDamage = 0;
	
	
	/// <summary>
	/// Passed straight to WaitForSeconds, so the first combo comes no sooner than 50 seconds after
	/// Start. The same delay re-arms the timer after each combo.
	/// </summary>
	int iBossWholeAttackDelayTime = 50; // 최초 보스 등장 후 살인기 발동 기다리는 시간
	
	/// <summary>
	/// Motion names are handed to C_Animation.PlayerAnim through BossCombatMotion.
	/// </summary>
	string motionName_ATTACK_BOTH_READY		= "attack_both_ready";
	string motionName_ATTACK_BOTH_ACT		= "attack_both_act";
	
	string motionName_ATTACK_RIGHT_READY	= "attack_right_ready";
	string motionName_ATTACK_RIGHT_ACT		= "attack_right_act";
	
	string motionName_ATTACK_LEFT_READY		= "attack_left_ready";
	string motionName_ATTACK_LEFT_ACT		= "attack_left_act";
	
	string motionName_APPEAR				= "appear";
	string motionName_IDLE					= "idle";
	string motionName_DIE					= "die";

	/// <summary>
	/// This empty array is never read here. Its only effect is a labelled entry in the Inspector
	/// above the fields that follow.
	/// </summary>
	public int[] __________________LEFT_ATTACK__________________ = new int[0];
	/// <summary>
	/// NoticeTime becomes each column's fColumnDelayAttack and Damage becomes its iColumnDamage.
	/// FinishDelay is the wait after the single targeted strike in the lowest-roll branch,
	/// whichever hand strikes.
	/// </summary>
	public float fLeftAt_NoticeTime = 1.0f;
	public int	iLeftAt_Damage = 25;
	public float fLeftAt_FinishDelay = 4.5f;


	public int[] __________________RIGHT_ATTACK__________________ = new int[0];
	public float fRightAt_NoticeTime = 1.0f;
	public int	iRightAt_Damage = 25;
	public float fRightAt_FinishDelay = 4.5f;


	public int[] __________________BOTH_ATTACK_01__________________ = new int[0];
	public float fBothAt_01_NoticeTime = 1.0f;
	public int	iBothAt_01_Damage = 25;
	public float fBothAt_01_FinishDelay = 4.5f;


	public int[] __________________BOTH_ATTACK_02__________________ = new int[0];
	public float fBothAt_02_NoticeTime = 1.0f;
	/// <summary>
	/// This sets how many targeted strikes the middle branch and the low-HP combo make, each
	/// followed by fBothAt_02_FinishDelay. With the defaults that is 2 strikes and 5.4 seconds.
	/// </summary>
	public int iBothAt_02_AttackCount = 2;
	public int	iBothAt_02_Damage = 25;
	public float fBothAt_02_FinishDelay = 2.7f;


	public int[] __________________REPEAT_ATTACK_01__________________ = new int[0];
	/// <summary>
	/// The chance passed to Global.bProbability for the Half_Attack_Foward follow-up after the
	/// targeted-strike branch.
	/// </summary>
	public int iRepeatAt_01_InvokeRate = 100;
	public float fRepeatAt_01_NoticeTime = 1.0f;
	public int	iRepeatAt_01_Damage = 25;
	public float fRepeatAt_01_FinishDelay = 4.5f;


	public int[] __________________REPEAT_ATTACK_02__________________ = new int[0];
	/// <summary>
	/// The chance for the Half_Attack_Back follow-up after the both-hand branch.
	/// </summary>
	public int iRepeatAt_02_InvokeRate = 100;
	public float fRepeatAt_02_NoticeTime = 1.0f;
	public int	iRepeatAt_02_Damage = 25;
	public float fRepeatAt_02_FinishDelay = 4.5f;


	public int[] __________________REPEAT_ATTACK_03__________________ = new int[0];
	/// <summary>
	/// The chance for the Secuence_Drop_Attack follow-up after the single targeted strike. Its
	/// FinishDelay is waited whether or not the roll succeeds.
	/// </summary>
	public int iRepeatAt_03_InvokeRate = 100;
	public float fRepeatAt_03_NoticeTime = 1.0f;
	public int	iRepeatAt_03_Damage = 25;
	public float fRepeatAt_03_FinishDelay = 4.5f;


	public int[] __________________DROP_ATTACK__________________ = new int[0];
	public float fDropAt_NoticeTime = 1.0f;
	/// <summary>
	/// GapTime is the pause between spawns in MakeDropObject, and DropCount is how many it spawns.
	/// FinishDelay times DropCount minus 3 gives the combo's closing wait: 4.5 × 5 − 3 = 19.5
	/// seconds.
	/// </summary>
	public float fDropAt_GapTime = 0.5f;
	public int iDropAt_DropCount = 5;
	public int	iDropAt_Damage = 25;
	public float fDropAt_FinishDelay = 4.5f;


	public int[] __________________DEADLY_ATTACK__________________ = new int[0];
	public int iDeadlyAt_InvokeTime = 60;
	/// <summary>
	/// Each step of the lethal combo waits 1.0 plus this value, which is 1.7 seconds by default.
	/// </summary>
	public float fAttackGapTime = 0.7f;
	public float fDeadlyAt_FinishDelay = 4.5f;

	public int[] _________________________________________________ = new int[0];




	//	살인병기 [공격 전용 투사체] 	***************************************************
	public GameObject FireMissile_Column;
	
	int iNomalAttackType;

	
	/// <summary>
	/// These are the start X of a column pair; NomalColumnAttack adds 0.5 per extra column. With
	/// two columns, a right start of −2.0 hits −2.0 and −1.5, and −1.0 hits −1.0 and −0.5. A left
	/// start of 0.0 hits 0.0 and 0.5, and 1.0 hits 1.0 and 1.5.
	/// </summary>
	float[] BossNomalAttackPosX_RIGHT = {-2.0f , -1.0f};
	float[] BossNomalAttackPosX_LEFT = {0.0f , 1.0f};


	float[] DropObject_PosX = {-1.0f , -0.5f , 0f , 0.5f};
	float[] DropObject_PosZ = {0f , -0.5f , 0f , -0.5f};


	//	살인병기 [상황 별 공격 패턴]관련 변수	 ***************************************		
	int[] iConditionAttackValue = new int[8];
	
	/// <summary>
	/// SetConditionAttackVlue rolls each threshold within the matching min and max, both ends
	/// included. These arrays, iConditionAttackValue and the hard-coded 8 in ConditionAttackFlag
	/// must all have the same length.
	/// </summary>
	int[] CinditionValueMin = {10,20,30,40,50,60,70,80};
	int[] CinditionValueMax = {15,25,35,45,55,65,75,85};
	//	살인병기 [상황 별 공격 패턴]관련 변수	 끝												***************		
	
	
	// 콤보 어택 시 드랍 위치 변수
	float[] SecuenceDropPositionX = {-2.0f , -1.0f , 0.0f , 1.0f};
	/// <summary>
	/// These are the Z rows used by Secuence_Drop_Attack. Player rows Y 1–2 map to 1.0, 3–4 map to
	/// 0.0, and 5–6 map to −1.0.
	/// </summary>
	float[] SecuenceDropPositionZ = {1.0f ,0.0f , -1.0f};
	
	
	UILabel lbl_BossHP;
	BossData _bossData;
	Game_Boss _gameBoss;
	C_Animation _animation;
	Collider	Col_BossCollider;
	
	float BossCurrentTime;
	float BossLastTime;
	
	
	/// <summary>
	/// Set once the lethal delay has passed. While it is set, the summon and drop phases end
	/// without restarting NomalAttack, leaving IDLE for the combo to claim. It is cleared when the
	/// combo ends.
	/// </summary>
	bool bWantLethalFlag = false;
	
	/// <summary>
	/// Reset to 0 by LethalAttack_Boss02 and incremented when a _LethalAttack_Boss02 leaves its
	/// wait loop. The combo runs only at exactly 1, so a second coroutine getting there before the
	/// next reset does nothing.
	/// </summary>
	int iLethalAttackFlag = 0;
	
	
	void Awake()
	{
		// All lookups are by exact scene object name. BossInit below needs _gameBoss and
		// _bossData, so it must stay after them.
		lbl_BossHP = GameObject.Find("Label_BossHp").GetComponent<UILabel>();
		g_GameManager = GameObject.Find("GameManager_Boss");
		_gameBoss = g_GameManager.GetComponent<Game_Boss>();
		_animation = GetComponentInChildren<C_Animation>();
		Col_BossCollider = gameObject.collider;
		_bossData = GetComponent<BossData>();
		
		BossInit();
	}
	
	void Start()
	{
			
		// Flags are reset here so that the lethal timer armed below sees IDLE and actually starts.
		e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
		iConditionAttackFlag = 0;
		iLethalAttackFlag = 0;
		SetConditionAttackVlue();
				
		Game_Boss.m_bSummonState = false;
		m_bLethalAttack = false;
		bWantLethalFlag = false;
		m_bDropState = false;
		
		// Started by name so CoruotineClear can cancel it during its delay. The 5 seconds outlast
		// the 3.5-second appear sequence.
		StartCoroutine("NomalAttack", 5f);
		
		LethalAttack_Boss02(iBossWholeAttackDelayTime);
		
		_gameBoss.lbl_StageIndex.text = Game_Boss.m_szBossName_02;
		StartCoroutine(PlayAnimation_APPEAR(0.7f));
	}
	
	
	/// <summary>
	/// Plays the entrance. The boss is added to Character.ArrayEnemy only after 0.7 + 1.5 + 0.6 +
	/// 0.7 = 3.5 seconds, so before then the player has nothing to target.
	/// </summary>
	public IEnumerator PlayAnimation_APPEAR(float delay)
	{
		yield return new WaitForSeconds(delay);
		_animation.StopAnim();
		BossCombatMotion(motionName_APPEAR);
		yield return new WaitForSeconds(1.5f);
		Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("2Boss_Start");
		GameInfo_Cs.Instance.CamaraShake(0.23f, 0.55f);
		yield return new WaitForSeconds(0.6f);
		_gameBoss.StartUITween();
		yield return new WaitForSeconds(0.7f);
		
		Character.ArrayEnemy.Add(Game_Boss.m_gCurrentBoss);
		Character.m_bBossStartMoveState = true;
		BGM_Sound.Instance.SOUNDPLAY_BGM("battle02");
	}
	
	void Update() 
	{
		BossCurrentTime += Time.deltaTime;
	}
	
	void BossInit()
	{
		// StopAllCoroutines cancels every pattern still running on this component. Registering
		// m_gCurrentBoss matters because NomalColumnAttack reads its rotation and sets it as each
		// column's master.
		_gameBoss.e_bossState	= Game_Boss.E_BossState.ALIVE;
		StopAllCoroutines();
		Game_Boss.m_gCurrentBoss = gameObject;
		
		i_StartHp = _bossData.Hp;
		i_StartDamage = _bossData.Damage;
		
		i_CurrentHp = i_StartHp;
		i_CurrentDamage = i_StartDamage;
		
		// Both sliders are set to full before SetHpLabel, so the label starts at "100%" and the
		// shared percentage at 100.
		_gameBoss.slider_BossHp.value		= 1.0f;
		_gameBoss.slider_BossHp_SUB.value	= 1.0f;
		
		SetHpLabel();
	}
	
	
	void SetConditionAttackVlue()
	{
		// Random.Range with ints excludes its upper bound, hence the +1. For example, index 0
		// lands in 10–15 and index 7 in 80–85.
		for(int i = 0 ; i < iConditionAttackValue.Length ; i++)
		{
			iConditionAttackValue[i] = UnityEngine.Random.Range(CinditionValueMin[i], CinditionValueMax[i]+1);
		}		
	}

	
	
	/// <summary>
	/// State is checked once, before the wait. NomalColumnAttackType does its own checks when it
	/// starts. If this check fails, the loop stops until a phase or combo restarts it.
	/// </summary>
	public IEnumerator NomalAttack(float _startDelay)
	{
		if(_gameBoss.e_bossState != Game_Boss.E_BossState.DIE && !Game_Boss.m_bSummonState && !m_bLethalAttack)
		{
			yield return new WaitForSeconds(_startDelay);				
			StartCoroutine("NomalColumnAttackType");
		}
	}
	
	public IEnumerator NomalColumnAttackType()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		// A phase or combo may have claimed the pattern during NomalAttack's delay. Leaving here
		// lets that phase own the boss without a normal attack overlapping it.
		if(e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_01 || e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02 || e_Attack_Patten == e_ATTACK_PATTEN.LETHAL_ATTACK)
			yield break;
			
		e_Attack_Patten = e_ATTACK_PATTEN.NOMAL_ATTACK;
		
		
		
		// The roll is an integer from 1 to 10. Rolls 7–10 (40%) give both hands, 3–6 (40%) give
		// repeated targeted strikes, and 1–2 (20%) give one targeted strike.
		int AttackTypeRandProbabilty = UnityEngine.Random.Range(1, 11);
		if(AttackTypeRandProbabilty >= 7)
		{
			StartCoroutine(Hand_Both_Attack());
			yield return new WaitForSeconds(fBothAt_01_FinishDelay);
			if(Global.bProbability(iRepeatAt_02_InvokeRate))
			{
				StartCoroutine(Half_Attack_Back(0.0f));
				yield return new WaitForSeconds(fRepeatAt_02_FinishDelay);									
			}
		}
		else if(AttackTypeRandProbabilty >= 3)
		{
			int AttackCount = iBothAt_02_AttackCount;
			
			for(int i = 0 ; i < AttackCount ; i++)
			{
				// Player columns 1–4 are attacked by the right hand and columns 5 and above by the
				// left.
				if(Character.m_iCurrentMatrix_Num_X <= 4)
					StartCoroutine(Hand_Right_Target_Attack());
				else
					StartCoroutine(Hand_Left_Target_Attack());
				
				yield return new WaitForSeconds(fBothAt_02_FinishDelay);
			}
				
			if(Global.bProbability(iRepeatAt_01_InvokeRate))
			{
				StartCoroutine(Half_Attack_Foward(0.0f));
				yield return new WaitForSeconds(fRepeatAt_01_FinishDelay);
			}
		}
		else
		{
			if(Character.m_iCurrentMatrix_Num_X <= 4)
				StartCoroutine(Hand_Right_Target_Attack());
			else
				StartCoroutine(Hand_Left_Target_Attack());

			yield return new WaitForSeconds(fLeftAt_FinishDelay);
		
			if(Global.bProbability(iRepeatAt_03_InvokeRate))
			{
				StartCoroutine(Secuence_Drop_Attack());
			}
			yield return new WaitForSeconds(fRepeatAt_03_FinishDelay);
		}
		
		// Returning to IDLE before ConditionAttack is required, because ConditionAttack ignores
		// calls while the pattern is NOMAL_ATTACK.
		e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
		
		// If a phase starts here, the NomalAttack queued next still runs its 0.8-second wait.
		// NomalColumnAttackType then exits on the condition pattern.
		ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
		StartCoroutine("NomalAttack", 0.8f);
	}

	IEnumerator Hand_Left_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		// This is the untargeted version, used only by the lethal combo: it picks either left
		// start at random.
		int iRandPosX = UnityEngine.Random.Range(0, BossNomalAttackPosX_LEFT.Length);
		float fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandPosX];
	
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			// Below half HP each hand strike also summons and places a trap. Here the trap X index
			// falls in 0 to Length−6, the left part of the map grid.
			_gameBoss.CustomSummon(2, 59, 28);
						
			int RandomValueTrapPosX = UnityEngine.Random.Range(0, Global.m_fMapPosX.Length-5);
			int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		// Columns are spawned before the motion plays, so their notice time starts counting 1
		// second before the hand visibly strikes.
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fLeftAt_NoticeTime , iLeftAt_Damage);
		
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_LEFT_READY);
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_LEFT_ACT);
		GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
	}
	
	IEnumerator Hand_Right_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		
		int iRandPosX = UnityEngine.Random.Range(0, BossNomalAttackPosX_RIGHT.Length);
		float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandPosX];
	
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			_gameBoss.CustomSummon(2, 59, 28);
						
			// The right hand's trap X index falls in 4 to Length−2, the opposite part of the grid
			// from the left hand's.
			int RandomValueTrapPosX = UnityEngine.Random.Range(4, Global.m_fMapPosX.Length-1);
			int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fRightAt_NoticeTime , iRightAt_Damage);
		
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_RIGHT_READY);
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_RIGHT_ACT);
		GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
	}
	
	
	IEnumerator Hand_Both_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		// Spawns one column pair on each side, four columns in all.
		int iRandRightPosX = UnityEngine.Random.Range(0, BossNomalAttackPosX_RIGHT.Length);
		float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandRightPosX];
		
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fBothAt_01_NoticeTime , iBothAt_01_Damage);
		
		int iRandLefttPosX = UnityEngine.Random.Range(0, BossNomalAttackPosX_LEFT.Length);
		fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandLefttPosX];
		
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fBothAt_01_NoticeTime , iBothAt_01_Damage);
		
		
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{	
			_gameBoss.CustomSummon(2, 59, 28);
			
			float TrapPosX = 0;
			if(Global.bProbability(50))
			{
				// Below half HP the trap goes on the start position this attack did not pick, on a
				// side chosen 50/50. For example, if the right pair started at −2.0, the trap X is
				// −1.0.
				TrapPosX = (iRandRightPosX == 0) ? BossNomalAttackPosX_RIGHT[1] : BossNomalAttackPosX_RIGHT[0];	
				int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
				_gameBoss.HalfHPTrap(4, TrapPosX, 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
				
			}
			else
			{
				TrapPosX = (iRandLefttPosX == 0) ? BossNomalAttackPosX_LEFT[1] : BossNomalAttackPosX_LEFT[0];
				int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
				_gameBoss.HalfHPTrap(4, TrapPosX, 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
			}
		}
		
		
		
		yield return new WaitForSeconds(0.5f);
		
		BossCombatMotion(motionName_ATTACK_BOTH_READY);
		
		yield return new WaitForSeconds(0.5f);
		
		
		BossCombatMotion(motionName_ATTACK_BOTH_ACT);
		
		GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
	}
	
	IEnumerator Hand_Right_Target_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		
		// The player's column picks the pair. X 1–2 gives index 0, so columns at −2.0 and −1.5. X
		// 3–4 gives index 1, so columns at −1.0 and −0.5.
		int iRandPosX = Character.m_iCurrentMatrix_Num_X - 1;
		iRandPosX = (iRandPosX >= BossNomalAttackPosX_RIGHT.Length) ? 1 : 0;
		float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandPosX];
	
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			_gameBoss.CustomSummon(2, 59, 28);
						
			int RandomValueTrapPosX = UnityEngine.Random.Range(4, Global.m_fMapPosX.Length-1);
			int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 1, fRightAt_NoticeTime , iRightAt_Damage);
		
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_RIGHT_READY);
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_RIGHT_ACT);
		GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
	}
	
	IEnumerator Hand_Left_Target_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		// X 5–6 gives index 0, so columns at 0.0 and 0.5. X 7 or higher gives index 1, so columns
		// at 1.0 and 1.5.
		int iRandPosX = Character.m_iCurrentMatrix_Num_X - 5;
		iRandPosX = (iRandPosX >= BossNomalAttackPosX_LEFT.Length) ? 1 : 0;
		float fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandPosX];
	
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			_gameBoss.CustomSummon(2, 59, 28);
						
			int RandomValueTrapPosX = UnityEngine.Random.Range(0, Global.m_fMapPosX.Length-5);
			int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 1, fLeftAt_NoticeTime , iLeftAt_Damage);
		
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_LEFT_READY);
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_LEFT_ACT);
		GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
	}
	
	IEnumerator Secuence_Drop_Attack()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		float startDelay = 1f;
		int dropCount = 4;
		int dropline = 2;
		
		// The loop below has no yield, so all four drops appear in the same frame, 1 second after
		// the motion.
		BossCombatMotion(motionName_APPEAR);
		
		yield return new WaitForSeconds(startDelay);
		
		int RandomTrapPosX	= UnityEngine.Random.Range(0, dropCount);
		
		for(int i = 0; i < dropCount ; i++)
		{
			Boss_DropObject _bossDropObject = null;
			Vector3 Vec_DropPos = Vector3.zero;
			float dropPosX = 0; float dropPosZ = 0;
			
			GameObject CurrentDropObject = Instantiate(g_DropObject) as GameObject;
			CurrentDropObject.GetComponent<Boss_DropObject>().NoticeTime = fRepeatAt_03_NoticeTime;
			CurrentDropObject.GetComponent<Boss_DropObject>().Damage = iRepeatAt_03_Damage;
			
			//연속공격필살기
			if(Character.m_iCurrentMatrix_Num_X == i + 1 + i || Character.m_iCurrentMatrix_Num_X == i + 2 + i)
			{
				dropPosX = SecuenceDropPositionX[i];
				// A Y outside 1–6 leaves dropPosZ at 0, which is the same as the middle row.
				if(Character.m_iCurrentMatrix_Num_Y == 1 || Character.m_iCurrentMatrix_Num_Y == 2)
				{
					dropPosZ = SecuenceDropPositionZ[0];
				}
				else if(Character.m_iCurrentMatrix_Num_Y == 3 || Character.m_iCurrentMatrix_Num_Y == 4)
				{
					dropPosZ = SecuenceDropPositionZ[1];
				}
				else if(Character.m_iCurrentMatrix_Num_Y == 5 || Character.m_iCurrentMatrix_Num_Y == 6)
				{
					dropPosZ = SecuenceDropPositionZ[2];
				}
				Vec_DropPos = new Vector3(dropPosX, 0, dropPosZ);
			
			}
			//연속공격필살기 끝
			else
			{
				dropPosX = SecuenceDropPositionX[i];
				dropPosZ = SecuenceDropPositionZ[UnityEngine.Random.Range(0, SecuenceDropPositionZ.Length)];
				Vec_DropPos = new Vector3(dropPosX, 0, dropPosZ);
			}
			
			// Below half HP, one randomly chosen drop gets a trap moved to another row: 1.0 and
			// 0.0 go to −1.0, and −1.0 goes to 1.0. The trap is then placed 0.5 lower. Vec_DropPos
			// was built earlier, so the drop itself keeps its row.
			if(_gameBoss.m_iBossCurrentHP_Precent <= 50 && RandomTrapPosX == i)
			{
				if(dropPosZ == SecuenceDropPositionZ[0])
					dropPosZ = SecuenceDropPositionZ[2];
				else if(dropPosZ == SecuenceDropPositionZ[1])
					dropPosZ = SecuenceDropPositionZ[2];
				else if(dropPosZ == SecuenceDropPositionZ[2])
					dropPosZ = SecuenceDropPositionZ[0];

				_gameBoss.HalfHPTrap(4, SecuenceDropPositionX[i], 0, dropPosZ - 0.5f);
			}
			
			
			CurrentDropObject.transform.position = Vec_DropPos;

			_bossDropObject = CurrentDropObject.GetComponent<Boss_DropObject>();
			_bossDropObject.LineCount = dropline;
		}
	}
	
	IEnumerator Half_Attack_Foward(float delay)
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		yield return new WaitForSeconds(delay);
		
		
		if(g_HalfObject != null)
		{
			GameObject CurrentObject = Instantiate(g_HalfObject) as GameObject;
			// This half-field object sits at Z 1.5. Its notice time and damage come from the
			// REPEAT_ATTACK_01 fields.
			CurrentObject.transform.localPosition = new Vector3(-2.0f, 0, 1.5f);
			CurrentObject.GetComponent<WholeAttack>().fColumnDelayAttack = fRepeatAt_01_NoticeTime;
			CurrentObject.GetComponent<WholeAttack>().Damage = iRepeatAt_01_Damage;	
		}
		
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			int RandomValueTrapPosX = UnityEngine.Random.Range(0, Global.m_fMapPosX.Length-1); 
			// The trap Z index starts at 4, which keeps it in the later rows of the grid.
			int RandomValueTrapPosZ = UnityEngine.Random.Range(4, Global.m_fMapPosZ.Length);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		
		yield return new WaitForSeconds(0.5f);
		
		BossCombatMotion(motionName_ATTACK_BOTH_READY);
		
		yield return new WaitForSeconds(0.5f);
		
		
		BossCombatMotion(motionName_ATTACK_BOTH_ACT);
		
		GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
	}
	
	IEnumerator Half_Attack_Back(float delay)
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
			
		if(g_HalfObject != null)
		{
			GameObject CurrentObject = Instantiate(g_HalfObject) as GameObject;
			// This version sits at Z 0 and uses the REPEAT_ATTACK_02 fields. Its trap Z index is
			// limited to 1 through Length−4.
			CurrentObject.transform.localPosition = new Vector3(-2.0f, 0, 0);
			CurrentObject.GetComponent<WholeAttack>().fColumnDelayAttack = fRepeatAt_02_NoticeTime;
			CurrentObject.GetComponent<WholeAttack>().Damage = iRepeatAt_02_Damage;
		}
		
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
		{
			int RandomValueTrapPosX = UnityEngine.Random.Range(0, Global.m_fMapPosX.Length-4);
			int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length-3);
			_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
		}
		
		
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_BOTH_READY);
		yield return new WaitForSeconds(0.5f);
		BossCombatMotion(motionName_ATTACK_BOTH_ACT);
		GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
	}
	

	/// <summary>
	/// The parameter FireMissile_Column hides the field of the same name, so callers choose the
	/// prefab. Both attack types place columns the same way. Each column is rotated 90° about Y
	/// from the boss.
	/// </summary>
	public void NomalColumnAttack(int _lineCount, float _linePosX, GameObject FireMissile_Column, int _attackType, float _noticeTime , int Damage )
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
		{
			return;
		}
		
		if(FireMissile_Column == null)
		{
			return;
		}		
		
		for(int i = 0 ; i < _lineCount ; i++)
		{
			ColumnManager _columnManger;
			GameObject CurrentColumn = Instantiate(FireMissile_Column) as GameObject;
			_columnManger = CurrentColumn.GetComponent<ColumnManager>();
			_columnManger.fColumnDelayAttack = _noticeTime;
			_columnManger.iColumnDamage = Damage;
			
			if(_attackType == 0)
				CurrentColumn.transform.localPosition = new Vector3(_linePosX + (i * 0.5f), 0, 1.5f);
			else if(_attackType == 1)
				CurrentColumn.transform.localPosition = new Vector3(_linePosX + (i * 0.5f), 0, 1.5f);
			CurrentColumn.transform.localEulerAngles = Game_Boss.m_gCurrentBoss.transform.localEulerAngles + new Vector3(0f, 90f , 0f);
			_columnManger.Fire_Column_TimeLag_Attack(100);
			_columnManger.GetMaster = Game_Boss.m_gCurrentBoss;
		}
	}
	
	/// <summary>
	/// Every threshold at or above the HP percentage matches, but the lowest such index fires first
	/// and disables itself and all higher ones, so at most one phase starts per call. For example,
	/// at 50% with thresholds 12,23,31,44,52,61,73,80, index 4 fires a drop phase and 61–85 are
	/// lost for good.
	/// </summary>
	public void ConditionAttack(int _remainHP_Percent)
	{
		if(e_Attack_Patten == e_ATTACK_PATTEN.NOMAL_ATTACK || e_Attack_Patten == e_ATTACK_PATTEN.LETHAL_ATTACK || _gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
		{
			return;
		}
	
		for(int i = 0 ; i < iConditionAttackValue.Length ; i++)
		{
			if(_remainHP_Percent <= iConditionAttackValue[i])
			{
				ConditionAttackFlag(i);
				e_Attack_Patten = ( i % 2 == 0  ) ? e_ATTACK_PATTEN.CONDITION_ATTACK_02 : e_ATTACK_PATTEN.CONDITION_ATTACK_01;
			}
		}
		
		if(e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_01)
		{
			// Stopping before starting, by name, restarts a phase that is already running instead
			// of running two copies.
			StopCoroutine("ConditionAttack_Boss_01");
			StartCoroutine("ConditionAttack_Boss_01");
		}
		if(e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
		{
			StopCoroutine("ConditionAttack_Boss_01");
			StopCoroutine("ConditionAttack_Boss_02");
			StartCoroutine("ConditionAttack_Boss_02");
		}
	}
	
	void ConditionAttackFlag(int MinValue)
	{
		// −999 can never be at or above a non-negative percentage, so each cleared entry never
		// fires again.
		for(int i = MinValue ; i < 8 ; i++)
		{
			iConditionAttackValue[i] = -999;
		}
	}
	
	public IEnumerator ConditionAttack_Boss_01()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		_gameBoss.BossUnbeatableEffectMake();
		
		
		BossCombatMotion(motionName_APPEAR);

		Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("Boss_Summon");
		
		// While summoning, the boss is untargetable and its collider is off. m_bSummonState is
		// raised after 1.8 seconds and polled every 0.5 seconds until something outside this class
		// clears it.
		Character.ArrayEnemy.Clear();
		Character.TargetEnemy = null;
		
		Col_BossCollider.enabled = false;
		
		yield return new WaitForSeconds(1.8f);
		
		Game_Boss.m_bSummonState = true;
	
		while(Game_Boss.m_bSummonState)
		{
			yield return new WaitForSeconds(0.5f);
			
			if(!Game_Boss.m_bSummonState)
			{
				Character.ArrayEnemy.Add(gameObject);
				Col_BossCollider.enabled = true;
				_gameBoss.BossUnbeatableEffectClear();
				e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
				// This re-checks thresholds, so one summon can lead straight into the next phase.
				ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
				
				if(!bWantLethalFlag)
				{
					StartCoroutine("NomalAttack", 0.8f);
				}
			}
		}
	}
	
	public IEnumerator ConditionAttack_Boss_02() //DropATK
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		m_bDropState = true;
		
		_gameBoss.BossSkillEffectMake();
		
		BossCombatMotion(motionName_APPEAR);
		
		Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("2Boss_DropAttack1", 0.5f);
		
		yield return new WaitForSeconds(1.5f);
		
		int LineCount = 3;
		
		// The spawns take 5 × 0.5 = 2.5 seconds by default, well inside the fixed 5-second wait
		// that follows.
		StartCoroutine(MakeDropObject(iDropAt_DropCount, fDropAt_GapTime, LineCount));
		yield return new WaitForSeconds(5f);
			
		
		// The cleanup, the lowering of m_bDropState and the restart happen only if the pattern is
		// still this phase's pattern.
		if(e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
		{
			e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
			_gameBoss.BossSkillEffectClear();
			
			ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
			
			m_bDropState = false;
			
			if(!bWantLethalFlag)
			{
				StartCoroutine("NomalAttack", 0.8f);
			}
		}
	}
	
	IEnumerator MakeDropObject(int _count, float _gap, int lineCount)
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;

		for(int i = 0 ; i < _count ; i++)
		{
			Boss_DropObject _bossDropObject = null;
			Vector3 Vec_DropPos = Vector3.zero;
			
			
			GameObject CurrentDropObject = Instantiate(g_DropObject) as GameObject;
			// Each drop spawns on the player's position at that moment, so later drops follow the
			// player across the gap.
			CurrentDropObject.transform.localPosition = Global.m_gCurrentCharacter.transform.localPosition;
			CurrentDropObject.GetComponent<Boss_DropObject>().LineCount = lineCount;
			CurrentDropObject.GetComponent<Boss_DropObject>().Damage = iDropAt_Damage;
			CurrentDropObject.GetComponent<Boss_DropObject>().NoticeTime = fDropAt_NoticeTime;
			
			
			if(_gameBoss.m_iBossCurrentHP_Precent <= 50)
			{
				// Below half HP only the first drop adds a trap, on the opposite side from the
				// player. If X ≤ 4 the grid index is 5–6, otherwise 0–1.
				if(i == 0)
				{
					int RandomValueTrapPosX = 0;
					if(Character.m_iCurrentMatrix_Num_X <= 4)
						RandomValueTrapPosX = UnityEngine.Random.Range(5, 7);
					else
						RandomValueTrapPosX = UnityEngine.Random.Range(0, 2);
					
					int RandomValueTrapPosZ = UnityEngine.Random.Range(1, Global.m_fMapPosZ.Length);
					_gameBoss.HalfHPTrap(4, Global.m_fMapPosX[RandomValueTrapPosX], 0, Global.m_fMapPosZ[RandomValueTrapPosZ]);
				}
			}
			
			yield return new WaitForSeconds(_gap);
		}
	}
	
	
	
	//============================================================= Leftal Attack ======================================================================
	
	public IEnumerator DeadlyAttackDrop()
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;
		
		m_bDropState = true;
		
		BossCombatMotion(motionName_APPEAR);
		Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("2Boss_DropAttack1", 0.5f);
		
		yield return new WaitForSeconds(1.5f);
		
		int LineCount = 3;
		
		StartCoroutine(MakeDropObject(iDropAt_DropCount, fDropAt_GapTime, LineCount));
		yield return new WaitForSeconds(5f);

		m_bDropState = false;
	}
	
	
	


	// 살인기 실행 전 딜레이 타임
	public void LethalAttack_Boss02(float _attackTime)
	{
		iLethalAttackFlag = 0;
		// Arming is refused while a normal or condition pattern runs. LETHAL is not refused, which
		// lets the combo re-arm itself while it still holds that pattern.
		if(e_Attack_Patten == e_ATTACK_PATTEN.NOMAL_ATTACK || e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_01 || e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
		{		 
			return;
		}
		
		StopCoroutine("_LethalAttack_Boss02");
		StartCoroutine(_LethalAttack_Boss02(_attackTime));
		
	}
	
	/*
	살인기  > wait(일반공격 끝날 때까지 기다림)
		현재 어떤 공격 패턴도 진행되고 있지 않을 시  >>> 살인기로 전환 >  안하면 살인기 예약 
	*/
	public IEnumerator _LethalAttack_Boss02(float _attackTime)
	{
		if(_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
			yield break;

		yield return new WaitForSeconds(_attackTime);

		// Once this is set, summon and drop phases stop restarting normal attacks, so the pattern
		// can settle at IDLE.
		bWantLethalFlag = true;

		while(e_Attack_Patten != e_ATTACK_PATTEN.IDLE && !m_bLethalAttack)
		{
			yield return new WaitForSeconds(1f);
			
			StopCoroutine("_LethalAttack_Boss02");
			LethalAttack_Boss02(0);
		}
		
		iLethalAttackFlag++;

		if(iLethalAttackFlag == 1)
		{
			
			m_bLethalAttack = true;
			// CoruotineClear cancels the normal loop and any drop phase before the pattern is
			// taken over.
			CoruotineClear();
			
			e_Attack_Patten = e_ATTACK_PATTEN.LETHAL_ATTACK;
			
			
		
			if(e_Attack_Patten == e_ATTACK_PATTEN.LETHAL_ATTACK)
			{
				yield return new WaitForSeconds(0.8f);
				
				_gameBoss.BossSkillEffectMake();
				
				BossCombatMotion(motionName_APPEAR);
				
				
				yield return new WaitForSeconds(fAttackGapTime);
				
				// Above half HP the steps are left, right, both, both and then the forward half,
				// 1.7 seconds apart. Below half HP the right and second both-hand strikes are
				// replaced by the targeted strikes.
				if(_gameBoss.m_iBossCurrentHP_Precent > 50)
				{
					
					StartCoroutine(Hand_Left_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StartCoroutine(Hand_Right_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StartCoroutine(Hand_Both_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StartCoroutine(Hand_Both_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StartCoroutine(Half_Attack_Foward(0));
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					// Condition phases are stopped so that DeadlyAttackDrop's m_bDropState is not
					// cleared by another drop.
					StopCoroutine("ConditionAttack_Boss_01");
					StopCoroutine("ConditionAttack_Boss_02");
					
					StartCoroutine(DeadlyAttackDrop());
				}
				else
				{	
					StartCoroutine(Hand_Left_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StartCoroutine(Hand_Both_Attack());
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					int AttackCount = iBothAt_02_AttackCount;
					
					for(int i = 0 ; i < AttackCount ; i++)
					{
						if(Character.m_iCurrentMatrix_Num_X <= 4)
							StartCoroutine(Hand_Right_Target_Attack());
						else
							StartCoroutine(Hand_Left_Target_Attack());
						
						yield return new WaitForSeconds(fBothAt_02_FinishDelay);
					}
					
					StartCoroutine(Half_Attack_Foward(0));
					yield return new WaitForSeconds(1.0f + fAttackGapTime);
					
					StopCoroutine("ConditionAttack_Boss_01");
					StopCoroutine("ConditionAttack_Boss_02");
					
					StartCoroutine(DeadlyAttackDrop());
				}
				
				// With the defaults the whole high-HP combo lasts 0.8 + 0.7 + 5 × 1.7 + 19.5 =
				// 29.5 seconds.
				yield return new WaitForSeconds(fDropAt_FinishDelay*iDropAt_DropCount - 3f);
				
				// This is called while the pattern is still LETHAL, which LethalAttack_Boss02
				// accepts, so the next 50-second timer starts now.
				LethalAttack_Boss02(iBossWholeAttackDelayTime);
				
				m_bLethalAttack = false;
				bWantLethalFlag = false;
				
				_gameBoss.BossSkillEffectClear();
				
				e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
				CoruotineClear();
				ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);

				StartCoroutine("NomalAttack", 0f);
			}
		}
	}
	
	//=============================================================================================================================================

	
	void CoruotineClear()
	{
		// StopCoroutine with a string affects only coroutines started by that name. The Hand_ and
		// Half_ attacks and ConditionAttack_Boss_01 keep running.
		StopCoroutine("NomalAttack");
		StopCoroutine("NomalColumnAttackType");
		StopCoroutine("ConditionAttack_Boss_02");
	}
	
	
	public void SetHpLabel()
	{
		// The percentage is taken from the slider and truncated, not from i_CurrentHp. A value of
		// 0.457 becomes 45 and "45%". This shared value drives every half-HP check and
		// ConditionAttack.
		float fTemp_Percent	= (_gameBoss.slider_BossHp.value * 100f);
		int		iTemp_Percent	= (int)fTemp_Percent;
		lbl_BossHP.text		= iTemp_Percent.ToString() + "%";
		_gameBoss.m_iBossCurrentHP_Precent = iTemp_Percent;
		
		
		// The half-HP effect is spawned once, because the field stays set after the first spawn.
		if(_gameBoss.m_iBossCurrentHP_Precent <= 50 && CurrentEffect == null)
		{
			CurrentEffect = Instantiate(_gameBoss.g_BossHPHalfEffect) as GameObject;
		}
	}
	
	public void BossHit(int P_Damage)
	{
		i_CurrentHp		-= P_Damage;
		
		if(i_CurrentHp < 0)
			i_CurrentHp = 0;
		
		// Score adds the full damage even past zero: a 30 damage hit at 20 HP adds 30.
		_gameBoss._bossScore.iStack_SetDamage		+= P_Damage;
		
		_gameBoss.HP_Slider_Decline(i_CurrentHp, i_StartHp, P_Damage);
		SetHpLabel();
		if(i_CurrentHp <= 0)
		{
			// Every hit at 0 HP starts BossDie. The DIE check inside it makes only the first one
			// run the death sequence.
			StartCoroutine(BossDie(1.35f));
		}
	}
	
	IEnumerator BossDie(float delay)
	{	
		Character.TargetEnemy	= null;
		Character.ArrayEnemy.Clear();
		
		// The state becomes DIE before the delay, so attack coroutines that check it stop at their
		// next check.
		if(_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
		{
			_gameBoss.e_bossState	= Game_Boss.E_BossState.DIE;
			
			if(Global.BOSSGAME_PLAY_COUNT == 1)
				AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_1);
			else if(Global.BOSSGAME_PLAY_COUNT == 10)
				AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_10);
			else if(Global.BOSSGAME_PLAY_COUNT == 100)
				AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_100);
			AchievementManager.Instance.AchievementComplete(26);
			
			Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("2Boss_Death");
			
			GameObject CurrentEffect = Instantiate(g_DestroyEffect, new Vector3(-0.2635138f, 0.7539554f, 1.697857f), Quaternion.identity) as GameObject;
			StartCoroutine(GameInfo_Cs.Instance.SlowMotion(0.05f, 1.2f));
			
			Game_Boss.m_bLastBossClear = true;
			
			_gameBoss.GetShowResult();
			
			_animation.StopAnim();
			_animation.PlayerAnim(motionName_DIE);
			
			CoruotineClear();
			
			_gameBoss.BossDie();
			
			yield return new WaitForSeconds(delay);

			collider.enabled = false;
			// Deactivating the object also stops every coroutine still running on it.
			gameObject.SetActive(false);
			
		}
	}

	void BossCombatMotion(string motionName)
	{
		// Once the die clip is playing, later attack motions are ignored so nothing replaces it.
		if(_animation.animation.IsPlaying(motionName_DIE))
			return;
		
		_animation.PlayerAnim(motionName);
	}
}
