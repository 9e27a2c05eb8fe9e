/*
 * Runs a boss fight as a set of Unity coroutines that pass control to each other through the
 * shared field e_Attack_Patten and the static flags m_bBossAttackCheck, m_bLethalAttack and
 * Game_Boss.m_bSummonState. Awake caches scene objects and resets HP. Start begins an appear
 * sequence, a repeating normal-attack loop (NomalAttack, then NomalColumnAttackType, which
 * schedules NomalAttack again) and a lethal-attack timer. After each normal round, ConditionAttack
 * compares the current HP percent with eight thresholds rolled at Start and may switch to a summon
 * phase or a falling-object phase, which restart the normal loop when they end. BossHit lowers HP,
 * refreshes the HP display and starts BossDie at zero, and every attack routine checks for the DIE
 * state before it acts.
 */
using UnityEngine;
using System.Collections;

public class BossAI_03 : MonoBehaviour {
	public int[] __________________LEFT_ATTACK__________________ = new int[0];
	/// <summary>
	/// Left-hand column settings: the notice time and damage are written onto the spawned column's
	/// Boss_SkillManager and trap, and the finish delay is how long NomalColumnAttackType waits
	/// after a left opener.
	/// </summary>
	public float fLeftAt_NoticeTime;
	public int iLeftAt_Damage;
	public float fLeftAt_FinishDelay;

	public int[] __________________RIGHT_ATTACK__________________ = new int[0];
	/// <summary>
	/// Right-hand column settings, used the same way as the left ones but with
	/// FireMissile_Column_01.
	/// </summary>
	public float fRightAt_NoticeTime;
	public int iRightAt_Damage;
	public float fRightAt_FinishDelay;

	public int[] __________________CENTER_ATTACK__________________ = new int[0];
	/// <summary>
	/// Both-hand (center) column settings; the finish delay also spaces the both-hand opener from
	/// its possible follow-up combo.
	/// </summary>
	public float fCenterAt_NoticeTime;
	public int fCenterAt_Damage;
	public float fCenterAt_FinishDelay;

	public int[] __________________PATTEN_A_ATTACK__________________ = new int[0];
	/// <summary>
	/// Chance passed to Global.bProbability after a left or right opener; on success, one of two
	/// follow-ups runs, each spaced by fPattenAt_A_FinishDelay.
	/// </summary>
	public int iPattenAt_A_InvokeRate;
	public float fPattenAt_A_FinishDelay;

	public int[] __________________PATTEN_B_ATTACK__________________ = new int[0];
	/// <summary>
	/// Chance passed to Global.bProbability after a both-hand opener; on success, a left-right pair
	/// and another both-hand attack follow, each followed by fPattenAt_B_FinishDelay.
	/// </summary>
	public int iPattenAt_B_InvokeRate;
	public float fPattenAt_B_NoticeTime;
	public float fPattenAt_B_FinishDelay;

	public int[] __________________REPEAT_ATTACK_02__________________ = new int[0];
	/// <summary>
	/// Multiplied by the two TargetAttack hits to get the wait after that follow-up, e.g. 1.5 s
	/// gives 3 s.
	/// </summary>
	public float fRepeatAt_02_FinishDelay;

	public int[] __________________DROP_ATTACK__________________ = new int[0];
	/// <summary>
	/// Falling-object settings shared by ConditionAttack_Boss_02 and DeadlyAttackDrop: DropCount is
	/// the number of rounds, GapTime is the pause after each round, and the notice time goes to
	/// each BossMagic. The finish delay is the wait after the last round in the condition phase.
	/// </summary>
	public float fDropAt_NoticeTime;
	public float fDropAt_GapTime;
	public int iDropAt_DropCount;
	public int iDropAt_Damage;
	public float fDropAt_FinishDelay;

	public int[] __________________DEADLY_01_ATTACK__________________ = new int[0];
	/// <summary>
	/// The notice time is given to the lethal object, and the boss motion is timed so that its act
	/// frame lands when that notice ends.
	/// </summary>
	public float fDeadlyAt_01_NoticeTime;
	/// <summary>
	/// Copied into iBossWholeAttackDelayTime at Start as the number of seconds the lethal timer
	/// waits before each lethal attack.
	/// </summary>
	public int iDeadlyAt_01_InvokeTime;
	public int iDeadlyAt_01_Damage;
	/// <summary>
	/// Extra wait after either lethal variant, before the timer is re-armed and the normal loop
	/// resumes.
	/// </summary>
	public float fDeadlyAt_FinishDelay;

	public int[] __________________DEADLY_02_ATTACK__________________ = new int[0];
	/// <summary>
	/// Spacing between the steps of the second lethal variant; its first wait is three times this
	/// value, once per TargetAttack hit.
	/// </summary>
	public float fDeadlyAt_02_FinishDelay;

	public int[] _________________________________________________ = new int[0];

	/// <summary>
	/// Eight HP-percent thresholds, one per CinditionValueMin/Max pair, rolled in
	/// SetConditionAttackVlue. A threshold that fires is set to -999 along with every threshold
	/// after it, so it no longer matches any HP percent above -999.
	/// </summary>
	private int[] iConditionAttackValue = new int[8];
    
    /// <summary>
    /// Static, so it is shared by every instance; Start and each NomalAttack call reset it to
    /// false, and while it is true the normal round skips its follow-up combos.
    /// </summary>
    public static bool m_bBossAttackCheck = false;                      //스테이지 공격시 다음 공격를 방지

    private int iNomalAttackType;
	private int iConditionAttackFlag = 0;
	/// <summary>
	/// Counts entries into the lethal sequence. LethalAttack_Boss03 resets it to 0, and only a
	/// coroutine whose increment brings it to exactly 1 performs the attack.
	/// </summary>
	private int iLethalAttackFlag = 0;
    /// <summary>
    /// True for the whole lethal sequence; while it is set, NomalAttack finishes its wait without
    /// starting a column round.
    /// </summary>
    public bool m_bLethalAttack = false;

    /// <summary>
    /// Motion names given to BossCombatMotion, which forwards them to C_Animation.PlayerAnim.
    /// </summary>
    private string motionName_ATTACK_CENTER_READY = "attack_center_ready";
    private string motionName_ATTACK_CENTER_ACT = "attack_center_act";

    private string motionName_ATTACK_RIGHT_READY = "attack_right_ready";
    private string motionName_ATTACK_RIGHT_ACT = "attack_right_act";

    private string motionName_ATTACK_LEFT_READY = "attack_left_ready";
    private string motionName_ATTACK_LEFT_ACT = "attack_left_act";

    private string motionName_ATTACK_ALL_READY = "attack_all_ready";
    private string motionName_ATTACK_ALL_ACT = "attack_all_act";
    private string motionName_APPEAR = "appear";

    private string motionName_IDLE = "idle";
    private string motionName_DIE = "die";

    private float BossNomalAttackPosX_CENTER = -1.0f;
    private float BossNomalAttackPosX_RIGHT = -2.0f;
    private float BossNomalAttackPosX_LEFT = 0.5f;
    private float[] DropObject_PosX = { -1.0f, -0.5f, 0, 0.5f };
    private float[] DropObject_PosZ = { 0, -0.5f, 0, -0.5f };

    /// <summary>
    /// Inclusive bounds for each threshold: Random.Range with ints excludes its maximum, so the +1
    /// in SetConditionAttackVlue lets index 0 roll anywhere from 10 to 15.
    /// </summary>
    private int[] CinditionValueMin = { 10, 20, 30, 40, 50, 60, 70, 80 };
    private int[] CinditionValueMax = { 15, 25, 35, 45, 55, 65, 75, 85 };
    /// <summary>
    /// Rows line up with iUseDropIndex: the same random row 0-18 that picks the drop tiles also
    /// picks, at 50% HP or below, the first two entries here. Entries are 1-based and have 1
    /// subtracted before they go to MakeDisguiseMonster.
    /// </summary>
    private int[,] iDisguseMakeIndex = 
    {  
        {12, 34, 39},
        {12, 34, 39},
        {12, 16, 38},
        {15, 23, 33},

        {12, 33, 23},
        {10, 34, 23},
        {25, 31, 15},
        {32, 43, 9},
        {9, 33, 40},

        {10, 12, 39},
        {2, 20, 40},
        {1, 3, 18},
        {2, 25, 32},
        {10, 28, 41},
        {11, 30, 42},
        {2, 45, 40},
        {2, 5, 15},
        {42, 3, 15},
        {41, 3, 16},
    };

    /// <summary>
    /// Nineteen pairs of 1-based tile numbers into _gameBoss.g_TileObject; each drop round picks
    /// one row with Random.Range(0, 19), which covers rows 0-18 exactly, and places one falling
    /// object on each tile of the pair.
    /// </summary>
    private int[,] iUseDropIndex = 
    {
        {10, 14},
        {10, 15},
        {10, 35},
        {10, 38},
        {10, 39},
        {12, 39},
        {12, 35},
        {15, 10},
        {15, 11},
        {15, 34},
        {15, 36},
        {15, 37},
        {15, 38},
        {15, 39},
        {26, 14},
        {26, 15},
        {26, 31},
        {26, 38},
        {26, 39},
    };

    private int[] UseShieldIndex = { 17, 19, 21, 23, 33, 35, 37, 39 };

    /// <summary>
    /// Twelve pairs of 1-based tile numbers where the first lethal variant places shield effects;
    /// Random.Range(0, 12) picks the row.
    /// </summary>
    private int[,] iUseShieldIndex = 
    {
        {17, 21},
        {19, 23},
        {33, 37},
        {35, 39},
        {17, 35},
        {19, 33},
        {21, 39},
        {23, 37},
        {17, 37},
        {19, 39},
        {21, 33},
        {23, 35},
    };

    public GameObject g_GameManager;
    public GameObject g_DestroyEffect;
    public GameObject g_HalfObject;
    public GameObject g_DropObject;
    public GameObject g_LethalObject;
    public GameObject g_ShieldEffect;

    /// <summary>
    /// Column prefabs must carry a Boss_SkillManager with a _trap; 01 is used for right-hand
    /// attacks, 02 for left-hand attacks and 03 for both-hand attacks.
    /// </summary>
    public GameObject FireMissile_Column_01;                            //불기둥 전조[1]
    public GameObject FireMissile_Column_02;                            //불기둥 전조[2]
    public GameObject FireMissile_Column_03;                            //불기둥 전조[3]

    /// <summary>
    /// Holds the effect spawned once HP falls to 50%; the null check in SetHpLabel keeps it to a
    /// single instance.
    /// </summary>
    private GameObject CurrentEffect;
    private int i_StartHp;
    private int i_CurrentHp;
    private int i_StartDamage;
    private int i_CurrentDamage;
    /// <summary>
    /// Seconds between lethal attacks, handed to LethalAttack_Boss03 at Start and again after each
    /// lethal attack.
    /// </summary>
    private int iBossWholeAttackDelayTime = 0;


    private UILabel lbl_BossHP;
    private BossData _bossData;
    private Game_Boss _gameBoss;
    private C_Animation _animation;
    private Collider Col_BossCollider;
    private float BossCurrentTime = 0.0f;
    private float BossLastTime = 0.0f;

    /// <summary>
    /// Raised when the lethal timer expires. While it is set, the condition phases end without
    /// restarting the normal loop, so e_Attack_Patten can settle at IDLE and the waiting lethal
    /// routine can take over.
    /// </summary>
    private bool bWantLethalFlag = false;

    public enum e_ATTACK_PATTEN
    {
        IDLE = 0,                           //가만히
        NOMAL_ATTACK = 1,                   //기본공격
        CONSECUTIVE_ATTACK_01 = 2,          //연속공격_01
        CONSECUTIVE_ATTACK_02 = 3,          //연속공격_02
        BOTHHAND_ATTACK_01 = 4,             //양손공격_01
        BOTHHAND_ATTACK_02 = 5,             //양손공격_02
        CONDITION_ATTACK_01 = 6,            //강제1패턴
        CONDITION_ATTACK_02 = 7,            //강제2패턴
        LETHAL_ATTACK = 8,                  //한방패턴
    };

    public e_ATTACK_PATTEN e_Attack_Patten;

    void Awake()
    {
        // Scene objects are looked up by name, and g_GameManager is overwritten here whatever
        // value was assigned to it in the inspector.
        lbl_BossHP = GameObject.Find("Label_BossHp").GetComponent<UILabel>();
        g_GameManager = GameObject.Find("GameManager_Boss");
        _gameBoss = g_GameManager.GetComponent<Game_Boss>();
        _animation = GetComponentInChildren<C_Animation>();
        Col_BossCollider = gameObject.collider;
        _bossData = GetComponent<BossData>();
        // Must run after _gameBoss and _bossData are set, because it reads HP and damage from
        // BossData and resets the Game_Boss sliders.
        BossInit();
    }

    // Use this for initialization
    void Start()
    {
        e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
        iConditionAttackFlag = 0;
        iLethalAttackFlag = 0;

        // Rolls fresh condition thresholds, so every fight hits its phases at slightly different
        // HP percentages.
        SetConditionAttackVlue();

        Game_Boss.m_bSummonState = false;           //소환상태변수 초기화
        m_bBossAttackCheck = false;
        m_bLethalAttack = false;
        bWantLethalFlag = false;

        Col_BossCollider.enabled = true;

        iBossWholeAttackDelayTime = iDeadlyAt_01_InvokeTime;
        // Started by name so that CoruotineClear can stop it with StopCoroutine(string), which
        // only affects coroutines started by name. The first round comes 5 s in, after the appear
        // motion.
        StartCoroutine("NomalAttack", 5.0f);
        // e_Attack_Patten was just set to IDLE, so the guard in LethalAttack_Boss03 lets the timer
        // start.
        LethalAttack_Boss03(iBossWholeAttackDelayTime);
        _gameBoss.lbl_StageIndex.text = Game_Boss.m_szBossName_03;

        StartCoroutine(PlayAnimation_APPEAR(2.1f));
    }
    /// <summary>
    /// Plays the entrance motion, sound, camera shake and UI tween, then adds the boss to
    /// Character.ArrayEnemy so it can be targeted and starts the battle music.
    /// </summary>
    public IEnumerator PlayAnimation_APPEAR(float delay)
    {
        yield return new WaitForSeconds(delay);
        _animation.StopAnim();

        BossCombatMotion(motionName_APPEAR);
        Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("3Boss_Start");
        GameInfo_Cs.Instance.CamaraShake(0.23f, 0.55f);
        yield return new WaitForSeconds(0.6f);

        _gameBoss.StartUITween();
        yield return new WaitForSeconds(0.7f);

        Character.ArrayEnemy.Add(Game_Boss.m_gCurrentBoss);
        Character.m_bBossStartMoveState = true;
        BGM_Sound.Instance.SOUNDPLAY_BGM("battle02");

    }
    // Update is called once per frame
    void Update()
    {
        // Accumulates scaled time since the boss was created.
        BossCurrentTime += Time.deltaTime;
    }

    void BossInit()
    {
        _gameBoss.e_bossState = Game_Boss.E_BossState.ALIVE;
        // Stops anything already running on this component before HP is reset.
        StopAllCoroutines();
        Game_Boss.m_gCurrentBoss = gameObject;
        i_StartHp = _bossData.Hp;
        i_StartDamage = _bossData.Damage;
        i_CurrentHp = i_StartHp;
        i_CurrentDamage = i_StartDamage;

        // Both sliders are set to full first, because SetHpLabel derives the percent from the
        // slider and this makes it publish 100%.
        _gameBoss.slider_BossHp.value = 1.0f;
        _gameBoss.slider_BossHp_SUB.value = 1.0f;

        SetHpLabel();
    }

    void SetConditionAttackVlue()
    {
        // Example: for index 3 the roll is 40-45; eight rolls fill the array in the same order as
        // the Min/Max tables.
        for (int i = 0; i < iConditionAttackValue.Length; i++)
        {
            iConditionAttackValue[i] = UnityEngine.Random.Range(CinditionValueMin[i], CinditionValueMax[i] + 1);
        }
    }

    /// <summary>
    /// Does nothing once the boss is dead, which ends the loop; otherwise waits, then starts a
    /// round only if no summon phase or lethal attack is active. Whichever routine blocked it has
    /// to start NomalAttack again.
    /// </summary>
    public IEnumerator NomalAttack(float _startDelay)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            m_bBossAttackCheck = false;
            yield return new WaitForSeconds(_startDelay);

            if (!Game_Boss.m_bSummonState && !m_bLethalAttack)
            {
                StartCoroutine("NomalColumnAttackType");
            }
        }
    }

    public IEnumerator NomalColumnAttackType()
    {
        // Rounds are skipped while a condition or lethal pattern is set, so a NomalAttack
        // scheduled just before such a phase began does nothing.
        if (e_Attack_Patten != e_ATTACK_PATTEN.CONDITION_ATTACK_01 && e_Attack_Patten != e_ATTACK_PATTEN.CONDITION_ATTACK_02 && e_Attack_Patten != e_ATTACK_PATTEN.LETHAL_ATTACK)
        {
            e_Attack_Patten = e_ATTACK_PATTEN.NOMAL_ATTACK;
            // A roll of 1-10: 7-10 (40%) opens with both hands, 4-6 (30%) with the left hand and
            // 1-3 (30%) with the right hand.
            int AttackTypeRandProbabilty = UnityEngine.Random.Range(1, 11);

            if (AttackTypeRandProbabilty >= 7)
            {
                StartCoroutine(Hand_Both_Attack());
                // Each attack coroutine runs on its own; these waits only space one attack from
                // the next inside the round.
                yield return new WaitForSeconds(fCenterAt_FinishDelay);

                if (Global.bProbability(iPattenAt_B_InvokeRate) && !m_bBossAttackCheck)
                {
                    StartCoroutine(Hand_Left_Right_Attack());
                    yield return new WaitForSeconds(fPattenAt_B_FinishDelay);
                    StartCoroutine(Hand_Both_Attack());
                    yield return new WaitForSeconds(fPattenAt_B_FinishDelay);
                }
            }
            else if (AttackTypeRandProbabilty >= 4)
            {
                StartCoroutine(Hand_Left_Attack());
                yield return new WaitForSeconds(fLeftAt_FinishDelay);

                if (Global.bProbability(iPattenAt_A_InvokeRate) && !m_bBossAttackCheck)
                {
                    // A coin flip between a both-hand attack followed by the opposite hand, or two
                    // player-tracking hits from TargetAttack.
                    int RandLorR = UnityEngine.Random.Range(0, 2);

                    if (RandLorR == 0)
                    {
                        StartCoroutine(Hand_Both_Attack());
                        yield return new WaitForSeconds(fPattenAt_A_FinishDelay);
                        StartCoroutine(Hand_Right_Attack());
                        yield return new WaitForSeconds(fPattenAt_A_FinishDelay);
                    }
                    else
                    {
                        int AttackCount = 2;
                        StartCoroutine(TargetAttack(AttackCount));
                        yield return new WaitForSeconds(AttackCount * fRepeatAt_02_FinishDelay);
                    }
                }
            }
            else
            {
                StartCoroutine(Hand_Right_Attack());
                yield return new WaitForSeconds(fRightAt_FinishDelay);
                if (Global.bProbability(iPattenAt_A_InvokeRate) && !m_bBossAttackCheck)
                {
                    int RandLorR = UnityEngine.Random.Range(0, 2);

                    if (RandLorR == 0)
                    {
                        StartCoroutine(Hand_Both_Attack());
                        yield return new WaitForSeconds(fPattenAt_A_FinishDelay);
                        StartCoroutine(Hand_Left_Attack());
                        yield return new WaitForSeconds(fPattenAt_A_FinishDelay);
                    }
                    else
                    {
                        int AttackCount = 2;
                        StartCoroutine(TargetAttack(AttackCount));
                        yield return new WaitForSeconds(AttackCount * fRepeatAt_02_FinishDelay);
                    }
                }
            }
            // Set to IDLE before ConditionAttack, because ConditionAttack returns at once while
            // the pattern is NOMAL_ATTACK. If it starts a phase, the NomalAttack scheduled next
            // sees the new pattern and skips its round.
            e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
            ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
            StartCoroutine("NomalAttack", 0.66f);
        }
    }

    /// <summary>
    /// Spawns the left column at once, so its notice runs while the boss plays the ready motion at
    /// 0.5 s and the act motion at 1.0 s. At 50% HP or below, every hand attack also calls
    /// CustomSummon.
    /// </summary>
    IEnumerator Hand_Left_Attack()
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
            if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
            {
                _gameBoss.CustomSummon(3, 102, 12);
            }
            NomalColumnAttack(1, BossNomalAttackPosX_LEFT, FireMissile_Column_02, fLeftAt_NoticeTime, iLeftAt_Damage);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_LEFT_READY);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_LEFT_ACT);
            GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
        }
    }
    IEnumerator Hand_Right_Attack()
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
            if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
            {
                _gameBoss.CustomSummon(3, 102, 12);
            }
            NomalColumnAttack(2, BossNomalAttackPosX_RIGHT, FireMissile_Column_01, fRightAt_NoticeTime, iRightAt_Damage);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_RIGHT_READY);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_RIGHT_ACT);
            GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
        }
    }
    IEnumerator Hand_Both_Attack()
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
            if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
            {
                _gameBoss.CustomSummon(3, 102, 12);
            }
            NomalColumnAttack(3, BossNomalAttackPosX_CENTER, FireMissile_Column_03, fCenterAt_NoticeTime, fCenterAt_Damage);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_CENTER_READY);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_CENTER_ACT);
            GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
        }
    }

    /// <summary>
    /// Spawns the right and left columns together, then plays the all-hands motions on the same 0.5
    /// s schedule as the single-hand attacks.
    /// </summary>
    IEnumerator Hand_Left_Right_Attack()
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
            if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
            {
                _gameBoss.CustomSummon(3, 102, 12);
            }
            NomalColumnAttack(2, BossNomalAttackPosX_RIGHT, FireMissile_Column_01, fRightAt_NoticeTime, iRightAt_Damage);  //왼쪽부터 공격함
            NomalColumnAttack(1, BossNomalAttackPosX_LEFT, FireMissile_Column_02, fLeftAt_NoticeTime, iLeftAt_Damage);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_ALL_READY);
            yield return new WaitForSeconds(0.5f);
            BossCombatMotion(motionName_ATTACK_ALL_ACT);
            GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
        }
    }

    /// <summary>
    /// Reads the player's column again before each hit: 3 or less draws the right hand, 6 or more
    /// the left hand, and 4-5 both hands. Hits are 1.45 s apart, so two hits span about 2.9 s.
    /// </summary>
    IEnumerator TargetAttack(int AttackCount)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            float GapTime = 1.45f;

            for (int i = 0; i < AttackCount; i++)
            {
                Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
                if (Character.m_iCurrentMatrix_Num_X <= 3)
                {
                    StartCoroutine(Hand_Right_Attack());
                }
                else if (Character.m_iCurrentMatrix_Num_X >= 6)
                {
                    StartCoroutine(Hand_Left_Attack());
                }
                else
                {
                    StartCoroutine(Hand_Both_Attack());
                }
                yield return new WaitForSeconds(GapTime);
            }
        }
    }

    /// <summary>
    /// Returns without spawning if the prefab is null. iDir 1 puts the column at x 2.5, while 2 and
    /// 3 put it at the origin; any other value keeps the position Instantiate gives it.
    /// </summary>
    public void NomalColumnAttack(int iDir, float _linePosX, GameObject FireMissile_Column, float _noticeTime, int Damage)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            if (FireMissile_Column == null) return;

            GameObject CurrentFireColumn = (GameObject)Instantiate(FireMissile_Column);
            Boss_SkillManager _skillManager = CurrentFireColumn.GetComponent<Boss_SkillManager>(); //텀을 주어 공격효과를 "+"로 교차실행후 동시공격
            _skillManager.fNoticeTime = _noticeTime;
            _skillManager._trap.Damage = Damage;

            if (iDir == 1)
            {
                CurrentFireColumn.transform.position = new Vector3(2.5f, 0, 0);
            }
            else if (iDir == 2)
            {
                CurrentFireColumn.transform.position = new Vector3(0, 0, 0);
            }
            else if (iDir == 3)
            {
                CurrentFireColumn.transform.position = new Vector3(0, 0, 0);
            }
        }
    }

    public void ConditionAttack(int _remainHP_Percent)
    {
        // Phases are never chosen mid-round, during a lethal attack or after death.
        if (e_Attack_Patten == e_ATTACK_PATTEN.NOMAL_ATTACK || e_Attack_Patten == e_ATTACK_PATTEN.LETHAL_ATTACK || _gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
            return;

        // Thresholds rise from about 10 to 85, and a match sets itself and every later entry to
        // -999. Only the lowest matching threshold fires. Example: HP 42 with thresholds 12, 22,
        // 33, 44 and higher fires index 3 (odd, so CONDITION_ATTACK_01) and leaves indices 0-2 for
        // later. A large hit that crosses several thresholds still starts only one phase.
        for (int i = 0; i < iConditionAttackValue.Length; i++)
        {
            if (_remainHP_Percent <= iConditionAttackValue[i])
            {
                ConditionAttackFlag(i);
                e_Attack_Patten = (i % 2 == 0) ? e_ATTACK_PATTEN.CONDITION_ATTACK_02 : e_ATTACK_PATTEN.CONDITION_ATTACK_01;
            }
        }
        if (e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_01)
        {
            // Both phases are started by name so these stops reach an instance that is already
            // running before the new one starts.
            StopCoroutine("ConditionAttack_Boss_01");
            StartCoroutine("ConditionAttack_Boss_01");
        }
        else if (e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
        {
            StopCoroutine("ConditionAttack_Boss_01");
            StopCoroutine("ConditionAttack_Boss_02");
            StartCoroutine("ConditionAttack_Boss_02", 0.1f);
        }
    }

    /// <summary>
    /// Sets index MinValue and every later index to -999, so those thresholds can no longer fire.
    /// </summary>
    void ConditionAttackFlag(int MinValue)
    {
        for (int i = MinValue; i < 8; i++)
        {
            iConditionAttackValue[i] = -999;
        }
    }

    /// <summary>
    /// Summon phase: the boss is made invulnerable, removed from the target list and its collider
    /// is disabled. After 1.8 s the summon state is raised, and the coroutine then polls it every
    /// 0.5 s. Once it is cleared elsewhere, the boss becomes hittable again, ConditionAttack may
    /// chain another phase, and the normal loop restarts unless a lethal attack is waiting.
    /// </summary>
    public IEnumerator ConditionAttack_Boss_01()
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            _gameBoss.BossUnbeatableEffectMake();
            BossCombatMotion(motionName_APPEAR);

            Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("Boss_Summon");
            Character.ArrayEnemy.Clear();
            Character.TargetEnemy = null;
            Col_BossCollider.enabled = false;            //전투중에 힛박스가 중간에 들어가는 경우가 있어서 소환직후 일정시간동안 pass를 시켜준다.
            yield return new WaitForSeconds(1.8f);
            Game_Boss.m_bSummonState = true;             //소환한 미니몬스터를 전부 잡을때까지 상태유지
            

            while (Game_Boss.m_bSummonState)
            {
                yield return new WaitForSeconds(0.5f);
                if (Game_Boss.m_bSummonState == false)
                {
                    _gameBoss.BossUnbeatableEffectClear();                           //소환물을 처치하면 다시 보스에 힛박스가 활성화되도록

                    Character.ArrayEnemy.Add(gameObject);
                    Col_BossCollider.enabled = true;
                    e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
                    ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
                    if (!bWantLethalFlag)
                    {
                        StartCoroutine("NomalAttack", 0.8f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Falling-object phase: each round plays left motions for rounds 0-1, right for rounds 2-3 and
    /// center after that, then drops two objects on a random tile pair. Each round lasts 1 s plus
    /// the gap, so five rounds with a 1 s gap take 10 s.
    /// </summary>
    public IEnumerator ConditionAttack_Boss_02(float finishDelay)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            int FireCount = iDropAt_DropCount;
            float DropGapTime = fDropAt_GapTime;

            _gameBoss.BossSkillEffectMake();

            for (int i = 0; i < FireCount; i++)
            {
                string aniNameReady = string.Empty;
                string aniNameAct = string.Empty;

                if (i == 0 || i == 1)
                {
                    aniNameReady = motionName_ATTACK_LEFT_READY;
                    aniNameAct = motionName_ATTACK_LEFT_ACT;
                }
                else if (i == 2 || i == 3)
                {
                    aniNameReady = motionName_ATTACK_RIGHT_READY;
                    aniNameAct = motionName_ATTACK_RIGHT_ACT;
                }
                else
                {
                    aniNameReady = motionName_ATTACK_CENTER_READY;
                    aniNameAct = motionName_ATTACK_CENTER_ACT;
                }
                yield return new WaitForSeconds(0.5f);
                BossCombatMotion(aniNameReady);
                yield return new WaitForSeconds(0.5f);
                BossCombatMotion(aniNameAct);
                int dropCount = 2;

                int RandDropFirstPos = UnityEngine.Random.Range(0, 19);
                
                for (int j = 0; j < dropCount; j++)
                {
                    Sound_Effect.Instance.SOUNDPLAY_EFFECT("3Boss_Attack02", 0.65f);
                    GameObject CurrentDropObject = (GameObject)Instantiate(g_DropObject);
                    // The object is created without a parent, so setting localPosition places it
                    // at the tile's world position.
                    CurrentDropObject.transform.localPosition = _gameBoss.g_TileObject[GetDropPosIndex(RandDropFirstPos, j)].transform.position;

                    BossMagic bossMagic = CurrentDropObject.GetComponent<BossMagic>();
                    bossMagic.fNoticeTime = fDropAt_NoticeTime;
                }
                //가짜몬스터키기
                if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
                {
                    int DisguiseMakeCount = 2;

                    for (int k = 0; k < DisguiseMakeCount; k++)
                    {
                        StartCoroutine(_gameBoss.MakeDisguiseMonster(iDisguseMakeIndex[RandDropFirstPos, k] - 1));
                    }
                }
                yield return new WaitForSeconds(DropGapTime);
            }
            // The pattern is checked because a lethal attack may have replaced it. Only while the
            // phase is still current does it wait, clear the skill effect and hand control back.
            if (e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
            {
                yield return new WaitForSeconds(fDropAt_FinishDelay + finishDelay);
                e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
                _gameBoss.BossSkillEffectClear();
                ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
                if (!bWantLethalFlag)
                {
                    StartCoroutine("NomalAttack", 0.8f + finishDelay);
                }
            }
        }
    }

    /// <summary>
    /// Same rounds as ConditionAttack_Boss_02, used inside the second lethal variant; it shows no
    /// skill effect and does not restart any loop when it finishes.
    /// </summary>
    public IEnumerator DeadlyAttackDrop(float finishDelay)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            int FireCount = iDropAt_DropCount;
            float DropGapTime = fDropAt_GapTime;

            for (int i = 0; i < FireCount; i++)
            {
                string aniNameReady = string.Empty;
                string aniNameAct = string.Empty;

                if (i == 0 || i == 1)
                {
                    aniNameReady = motionName_ATTACK_LEFT_READY;
                    aniNameAct = motionName_ATTACK_LEFT_ACT;
                }
                else if (i == 2 || i == 3)
                {
                    aniNameReady = motionName_ATTACK_RIGHT_READY;
                    aniNameAct = motionName_ATTACK_RIGHT_ACT;
                }
                else
                {
                    aniNameReady = motionName_ATTACK_CENTER_READY;
                    aniNameAct = motionName_ATTACK_CENTER_ACT;
                }
                yield return new WaitForSeconds(0.5f);
                BossCombatMotion(aniNameReady);
                yield return new WaitForSeconds(0.5f);
                BossCombatMotion(aniNameAct);
                int dropCount = 2;

                int RandDropFirstPos = UnityEngine.Random.Range(0, 19);

                for (int j = 0; j < dropCount; j++)
                {
                    Sound_Effect.Instance.SOUNDPLAY_EFFECT("3Boss_Attack02", 0.65f);
                    GameObject CurrentDropObject = (GameObject)Instantiate(g_DropObject);
                    CurrentDropObject.transform.localPosition = _gameBoss.g_TileObject[GetDropPosIndex(RandDropFirstPos, j)].transform.position;

                    BossMagic bossMagic = CurrentDropObject.GetComponent<BossMagic>();
                    bossMagic.fNoticeTime = fDropAt_NoticeTime;
                }
                //가짜몬스터키기
                if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
                {
                    int DisguiseMakeCount = 2;
                    for (int k = 0; k < DisguiseMakeCount; k++)
                    {
                        StartCoroutine(_gameBoss.MakeDisguiseMonster(iDisguseMakeIndex[RandDropFirstPos, k] - 1));
                    }
                }
                yield return new WaitForSeconds(DropGapTime);
            }
        }
    }

    /// <summary>
    /// Converts a 1-based table entry to a 0-based g_TileObject index; firstRand picks the row and
    /// secondRand picks the column, 0 or 1.
    /// </summary>
    int GetDropPosIndex(int firstRand, int secondRand)
    {
        return iUseDropIndex[firstRand, secondRand] - 1;
    }

    int GetShieldPosIndex(int firstRand, int secondRand)
    {
        return iUseShieldIndex[firstRand, secondRand] - 1;
    }

    /// <summary>
    /// Stops only the routines started by name; hand attacks, TargetAttack, the summon phase and
    /// the lethal routine keep running.
    /// </summary>
    void CoruotineClear()
    {
        StopCoroutine("NomalAttack");
        StopCoroutine("NomalColumnAttackType");
        StopCoroutine("ConditionAttack_Boss_02");
    }

    public void SetHpLabel()
    {
        // The cast truncates, so a slider value of 0.499 reads as 49%; this value is the one every
        // 50% check and ConditionAttack read.
        int iTemp_Percent = (int)(_gameBoss.slider_BossHp.value * 100);
        lbl_BossHP.text = iTemp_Percent + "%";
        _gameBoss.m_iBossCurrentHP_Precent = iTemp_Percent;

        if (_gameBoss.m_iBossCurrentHP_Precent <= 50 && CurrentEffect == null)
        {
            CurrentEffect = (GameObject)Instantiate(_gameBoss.g_BossHPHalfEffect);
        }
    }

   

    public void BossHit(int P_Damage)
    {
        // HP is clamped at zero, but the score still adds the full P_Damage, including any
        // overkill.
        i_CurrentHp -= P_Damage;

        if (i_CurrentHp < 0)
            i_CurrentHp = 0;

        _gameBoss._bossScore.iStack_SetDamage += P_Damage;
        _gameBoss.HP_Slider_Decline(i_CurrentHp, i_StartHp, P_Damage);
        SetHpLabel();

        // Every hit at zero HP starts BossDie again; the DIE check inside it keeps the death logic
        // to one run.
        if (i_CurrentHp <= 0)
        {
            StartCoroutine(BossDie(1.35f));
        }
    }

    /// <summary>
    /// Target lists are cleared before the state check, so even a repeated call leaves nothing
    /// targetable.
    /// </summary>
    IEnumerator BossDie(float delay)
    {
        //죽는 도중에 게임오버 시킬수 없으므로 리스트 초기화
        Character.TargetEnemy = null;
        Character.ArrayEnemy.Clear();

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            _gameBoss.e_bossState = Game_Boss.E_BossState.DIE;

            // Play-count achievements are granted only when the count is exactly 1, 10 or 100.
            if (Global.BOSSGAME_PLAY_COUNT == 1)
            {
                AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_1);
            }
            else if (Global.BOSSGAME_PLAY_COUNT == 10)
            {
                AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_10);
            }
            else if (Global.BOSSGAME_PLAY_COUNT == 100)
            {
                AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_100);
            }

            AchievementManager.Instance.AchievementComplete(27);

            Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("3Boss_Death");

            GameObject CurrentEffect = (GameObject)Instantiate(g_DestroyEffect, new Vector3(-0.2635138f, 0.7539554f, 1.697857f), Quaternion.identity);
            StartCoroutine(GameInfo_Cs.Instance.SlowMotion(0.05f, 1.2f));
            Game_Boss.m_bLastBossClear = true;
            _gameBoss.GetShowResult();
            // Once the state is DIE, every attack routine's own check stops further actions; this
            // also stops the named loops at once.
            CoruotineClear();
            _animation.StopAnim();
            _animation.PlayerAnim(motionName_DIE);
            _gameBoss.BossDie();
            
             yield return new WaitForSeconds(delay);

            // The object stays active for the delay so the death animation and effect can play,
            // and is then hidden.
            collider.enabled = false;
            
            gameObject.SetActive(false);
        }
    }

    void BossCombatMotion(string motionName)
    {
        // Requests that arrive from coroutines still running after death are ignored, so they
        // cannot replace the death animation.
        if (_animation.animation.IsPlaying(motionName_DIE))
            return;
        _animation.PlayerAnim(motionName);
    }

    #region <> LethalAttack_Boss
   

    /// <summary>
    /// Resets the entry counter and refuses to arm the timer during a normal round or a condition
    /// phase. It does arm while the pattern is IDLE or LETHAL_ATTACK, which is why the re-arm near
    /// the end of the lethal routine works.
    /// </summary>
    public void LethalAttack_Boss03(float _attackTime)
    {
        iLethalAttackFlag = 0;
        if (e_Attack_Patten == e_ATTACK_PATTEN.NOMAL_ATTACK || e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_01 || e_Attack_Patten == e_ATTACK_PATTEN.CONDITION_ATTACK_02)
        {
            return;
        }
        StopCoroutine("_LethalAttack_Boss03");
        StartCoroutine(_LethalAttack_Boss03(_attackTime));
    }

    /// <summary>
    /// Waits for the timer, signals that a lethal attack is pending, then retries every second
    /// until the pattern is IDLE. Each retry calls LethalAttack_Boss03(0), which resets the counter
    /// and starts a new instance once the guard allows it.
    /// </summary>
    public IEnumerator _LethalAttack_Boss03(float _attackTime)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            yield return new WaitForSeconds(_attackTime);
            bWantLethalFlag = true;
            while (e_Attack_Patten != e_ATTACK_PATTEN.IDLE && !m_bLethalAttack)
            {
                yield return new WaitForSeconds(1.0f);
                StopCoroutine("_LethalAttack_Boss03");
                LethalAttack_Boss03(0.0f);
            }

            iLethalAttackFlag++;
            if (iLethalAttackFlag == 1)
            {
                m_bLethalAttack = true;
                // Stops the named normal and drop routines so that none of them resumes during the
                // lethal attack.
                CoruotineClear();
                e_Attack_Patten = e_ATTACK_PATTEN.LETHAL_ATTACK;
                if (e_Attack_Patten == e_ATTACK_PATTEN.LETHAL_ATTACK)
                {
                    yield return new WaitForSeconds(1.5f);
                    // Chooses between two variants with equal odds: a lethal object with two
                    // shield tiles, or a chained combo.
                    int RandDeadlyType = UnityEngine.Random.Range(0, 2);

                    _gameBoss.BossSkillEffectMake();
                    if (RandDeadlyType == 0)
                    {
                        GameObject CurrentEffect = (GameObject)Instantiate(g_LethalObject);
                        CurrentEffect.transform.position = new Vector3(0, 0, 0);
                        Boss_SkillManager _bossSkillManager = CurrentEffect.GetComponent<Boss_SkillManager>();
                        _bossSkillManager.fNoticeTime = fDeadlyAt_01_NoticeTime;

                        int shieldCount = 2;

                        int RandShieldFirstPos = UnityEngine.Random.Range(0, 12);

                        for (int i = 0; i < shieldCount; i++)
                        {
                            GameObject CurrentObject = (GameObject)Instantiate(g_ShieldEffect);
                            CurrentObject.transform.localPosition = _gameBoss.g_TileObject[GetShieldPosIndex(RandShieldFirstPos, i)].transform.position;
                            
                        }

                        // Example: a 3 s notice gives the ready motion at 2.5 s and the act motion
                        // at 3.0 s, when the lethal object's notice ends.
                        yield return new WaitForSeconds(fDeadlyAt_01_NoticeTime - 0.5f);
                        BossCombatMotion(motionName_ATTACK_ALL_READY);
                        yield return new WaitForSeconds(0.5f);
                        BossCombatMotion(motionName_ATTACK_ALL_ACT);
                        Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("3Boss_Attack01");
                    }
                    else
                    {
                        int AttackCount = 3;
                        StartCoroutine(TargetAttack(AttackCount));
                        yield return new WaitForSeconds(AttackCount * fDeadlyAt_02_FinishDelay);
                        StartCoroutine(Hand_Both_Attack());
                        yield return new WaitForSeconds(fDeadlyAt_02_FinishDelay);
                        StartCoroutine(Hand_Left_Right_Attack());
                        yield return new WaitForSeconds(fDeadlyAt_02_FinishDelay);
                        StartCoroutine(DeadlyAttackDrop(0));
                        // The drop rounds run on their own, so this wait is an estimate: the
                        // finish delay times the round count, plus 2.5 s.
                        yield return new WaitForSeconds(fDropAt_FinishDelay * iDropAt_DropCount + 2.5f);
                    }
                    yield return new WaitForSeconds(fDeadlyAt_FinishDelay);

                    // Re-armed while the pattern is still LETHAL_ATTACK, because the guard would
                    // refuse once later phases begin.
                    LethalAttack_Boss03(iBossWholeAttackDelayTime);
                    m_bLethalAttack = false;
                    bWantLethalFlag = false;
                    _gameBoss.BossSkillEffectClear();
                    e_Attack_Patten = e_ATTACK_PATTEN.IDLE;
                    // Runs before the new NomalAttack and any phase ConditionAttack starts, so it
                    // stops only leftovers and not the routines started next.
                    CoruotineClear();
                    ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
                    StartCoroutine("NomalAttack", 0.5f);
                }
            }
        }
    }
    #endregion
}
