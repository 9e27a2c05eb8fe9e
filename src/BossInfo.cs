/*
 * Runs one boss fight. It loads HP from BossData, plays an entrance, then runs three attack cycles
 * as chained coroutines that pass control to each other through e_Attack_Patten. The normal cycle
 * fires missile columns and, after each volley, checks HP against eight randomized thresholds to
 * start either a minion summon or a rain of drop objects; both restart the normal cycle when they
 * end unless a whole attack is pending. A separate timer waits for an IDLE moment, suspends the
 * other cycles for a whole-field attack with two shield tiles, and then re-arms itself. Static
 * flags shared with other scripts (m_bSummonState, m_bWholeAttack) decide which cycle may start,
 * and BossHit feeds damage into the HP bar and BossDie.
 */
using UnityEngine;
using System.Collections;

public class BossInfo : MonoBehaviour
{
    /****************************************** 【 Boss Ability 】 ******************************************/

    #region BossAbility

    public enum e_ATTACK_PATTEN
    {
        IDLE, NOMAL_ATTACK, CONDITION_ATTACK_01, CONDITION_ATTACK_02, WHOLE_ATTACK
    };

    //==============================
    //【１】左列の敵が攻撃
    //【２】右列の敵が攻撃
    //【３】ターゲットに指定されていない列の敵が攻撃
    //【４】１,２,３の同時攻撃
    //【４】ランダムな列に雨が降るように攻撃
    //==============================



    /// <summary>
    /// 　１～３各ケースごと攻撃予告時間　float類
    /// 　１～３各ケースごとのダメージ　     int類
    /// 　２～３各ケースごとの次の攻撃準備時間　float類
    /// </summary>
    /// 
    public float fLeftAt_NoticeTime;
    /// <summary>
    /// Together with fLeftAt_NoticeTime above, these set the left volley: the notice time becomes
    /// each column's attack delay, the damage is each column's hit, and the finish delay is the
    /// pause before the cycle may chain a target attack.
    /// </summary>
    public int iLeftAt_Damage;
    public float fLeftAt_FinishDelay;

    public float fRightAt_NoticeTime;
    public int iRightAt_Damage;
    public float fRightAt_FinishDelay;

    /// <summary>
    /// Chance passed to Global.bProbability after a left or right volley; it decides whether a
    /// three-column attack on the player's column follows.
    /// </summary>
    public int iTargetAt_InvokeRate;
    public float fTargetAt_NoticeTime;
    public int iTargetAt_Damage;
    public float fTargetAt_FinishDelay;

    public float fBothAt_NoticeTime;
    public int iBothAt_Damage;
    public float fBothAt_FinishDelay;

    /// <summary>
    /// Drop attack: iDropAt_DropCount objects spawn one every fDropAt_GapTime seconds, each with
    /// this notice time and iDropAt_Damage.
    /// </summary>
    public float fDropAt_NoticeTime;
    public float fDropAt_GapTime;
    public int iDropAt_DropCount;
    public int iDropAt_Damage;
    public float fDropAt_FinishDelay;

    /// <summary>
    /// Seconds before the first whole attack, copied into iBossWholeAttackDelayTime in Start; each
    /// later whole attack is scheduled this long after the previous one finishes.
    /// </summary>
    public int iDeadlyAt_InvokeTime;
    public float fDeadlyAt_NoticeTime;
    public int iDeadlyAt_Damage;
    public float fDeadlyAt_FinishDelay;
    #endregion



    /****************************************** 【 Boss Item List 】 ******************************************/



    public static bool m_bDropObjectState;

    public GameObject g_GameManager;
    public GameObject g_DestroyEffect;
    public GameObject g_WholeObject;
    public GameObject g_ShieldEffect;
    public GameObject g_DropObject;

    /// <summary>
    /// Current phase of the boss. Each routine checks it before acting and sets it back to IDLE
    /// when done, which keeps the normal, condition and whole cycles from overlapping.
    /// </summary>
    public e_ATTACK_PATTEN e_Attack_Patten;
    private int iConditionAttackFlag;

    /// <summary>
    /// Starting HP comes from BossData; BossHit clamps i_CurrentHp at zero.
    /// </summary>
    private int i_StartHp;
    private int i_CurrentHp;

    private int i_StartDamage;
    private int i_CurrentDamage;

    //페이즈 타이밍 ->　몇초 지나면 공격이 올것인지 정하는 변수   


    int iBossWholeAttackDelayTime;

    /****************************************** 【 Boss Component 】 ******************************************/


    // Health bar
    UILabel lbl_BossHP;
    BossData _bossData;
    Game_Boss _gameBoss;
    C_Animation _animation;
    Collider Col_BossCollider;

    // ================ ================= ==================== ================= ============ ========== ======= === =

    float BossCurrentTime, BossLastTime;

    /// <summary>
    /// Set once a whole attack is due. While it is set, the summon and drop routines end without
    /// restarting the normal cycle; it is cleared when the whole attack finishes.
    /// </summary>
    bool bWantWholeFlag;

    public GameObject FireMissile_Column;

    #region ATTACK_PATTEN
    /// <summary>
    /// Shared static, true for the span of a whole attack; NomalAttack will not start a volley
    /// while it is set.
    /// </summary>
    static public bool m_bWholeAttack = false;


    public int[] __________________LEFT_ATTACK__________________ = new int[0];
    int iNomalAttackType;


    public int[] __________________RIGHT_ATTACK__________________ = new int[0];
    /// <summary>
    /// Local X of the first column for right-side volleys. Random volleys draw only the first three
    /// entries, while target attacks index all four by player columns 1 to 4.
    /// </summary>
    float[] BossNomalAttackPosX_RIGHT = new float[4] { -2f, -1.5f, -1f, -0.5f };



    public int[] __________________TARGET_ATTACK__________________ = new int[0];

    public int[] __________________BOTH_ATTACK__________________ = new int[0];
    /// <summary>
    /// Left-side counterpart, indexed by player columns 5 to 8 for target attacks. Columns are 0.5
    /// apart, so a two-column volley from 1f covers 1f and 1.5f.
    /// </summary>
    float[] BossNomalAttackPosX_LEFT = new float[4] { 0f, 0.5f, 1f, 1.5f };


    public int[] __________________DROP_ATTACK__________________ = new int[0];
    /// <summary>
    /// HP percentages that trigger condition attacks, one per range below. A spent entry is set to
    /// -999 so it can never match again.
    /// </summary>
    int[] iConditionAttackValue = new int[8];
    int iWholeAttackFlag;



    public int[] __________________DEADLY_ATTACK__________________ = new int[0];
    ArrayList arr_ShieldPos = new ArrayList();
    /// <summary>
    /// Inclusive bounds per threshold; for example, entry 2 yields a value from 30 to 35.
    /// </summary>
    int[] CinditionValueMin = new int[] { 10, 20, 30, 40, 50, 60, 70, 80 };
    int[] CinditionValueMax = new int[] { 15, 25, 35, 45, 55, 65, 75, 85 };


    public int[] _________________________________________________ = new int[0];
    /// <summary>
    /// One-based tile numbers; SetShieldPosIndex copies them zero-based into arr_ShieldPos.
    /// </summary>
    int[] UseShieldIndex = new int[8] { 17, 19, 21, 23, 33, 35, 37, 39 };
    /// <summary>
    /// Twelve pairs of one-based tile numbers. A whole attack picks one row and places a shield on
    /// each of its two tiles.
    /// </summary>
    int[,] iUseShieldIndex = new int[,] { { 17, 21 },
                                          { 19, 23 },
                                          { 33, 37 },
                                          { 35, 39 },
                                          { 17, 35 },
                                          { 19, 33 },
                                          { 21, 39 },
                                          { 23, 37 },
                                          { 17, 37 },
                                          { 19, 39 },
                                          { 21, 33 },
                                          { 23, 35 }};





    #region TYPE_【Cause】

    string motionName_ATTACK_BOTH_READY = "attack_both_ready";
    string motionName_ATTACK_BOTH_ACT = "attack_both_act";

    string motionName_ATTACK_RIGHT_READY = "attack_right_ready";
    string motionName_ATTACK_RIGHT_ACT = "attack_right_act";

    string motionName_ATTACK_LEFT_READY = "attack_left_ready";
    string motionName_ATTACK_LEFT_ACT = "attack_left_act";
    #endregion

    #region TYPE_【OtherCase】

    string motionName_APPEAR = "appear";
    string motionName_IDLE = "idle";
    string motionName_DIE = "die";


    #endregion



    #endregion

    /// <summary>
    /// Finds scene objects by name, so Label_BossHp and GameManager_Boss must exist. It then resets
    /// the boss through BossInit before Start runs.
    /// </summary>
    void Awake()
    {
        lbl_BossHP = GameObject.Find("Label_BossHp").GetComponent<UILabel>();

        g_GameManager = GameObject.Find("GameManager_Boss");

        _gameBoss = g_GameManager.GetComponent<Game_Boss>();
        _animation = GetComponentInChildren(typeof(C_Animation)) as C_Animation;

        Col_BossCollider = gameObject.collider;
        _bossData = GetComponent<BossData>();
        BossInit();
    }


    // Use this for initialization
    void Start()
    {
        // Start resets the shared flags for a fresh fight. The first volley waits 5 seconds, after
        // the entrance has added the boss to Character.ArrayEnemy about 3.7 seconds in (0.7 + 1.7
        // + 0.6 + 0.7).
        e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.IDLE;
        arr_ShieldPos.Clear();
        iConditionAttackFlag = 0;
        // Each fight draws fresh thresholds, so the HP points that trigger condition attacks vary
        // from run to run.
        SetConditionAttackVlue();

        Game_Boss.m_bSummonState = false;
        m_bDropObjectState = false;
        BossInfo.m_bWholeAttack = false;
        bWantWholeFlag = false;

        // Started by name so that CoruotineClear can stop it with StopCoroutine(string).
        StartCoroutine("NomalAttack", 5f);

        iBossWholeAttackDelayTime = iDeadlyAt_InvokeTime;
        // The pattern was just set to IDLE, so WholeAttack_Boss01 does not bail out and the first
        // whole-attack timer is armed.
        WholeAttack_Boss01(iBossWholeAttackDelayTime);


        _gameBoss.lbl_StageIndex.text = Game_Boss.m_szBossName_01;

    }
    private void Update()
    {
        BossCurrentTime += Time.deltaTime;
    }

    void BossInit()
    {
        _gameBoss.e_bossState = Game_Boss.E_BossState.ALIVE;

        // Drops any coroutines still running from a previous run before the entrance restarts.
        StopAllCoroutines();
        Game_Boss.m_gCurrentBoss = gameObject;

        i_StartHp = _bossData.Hp;
        i_StartDamage = _bossData.Damage;

        i_CurrentHp = i_StartHp;
        i_CurrentDamage = i_StartDamage;

        SetHpLabel();
        _gameBoss.slider_BossHp.value = 1;
        _gameBoss.slider_BossHp_SUB.value = 1;

        StartCoroutine(PlayAnimation_APPEAR(0.7f));
    }



    //MONSTER_APPEAR ANIMATION
    public IEnumerator PlayAnimation_APPEAR(float delay)
    {
        // Entrance timeline: appear motion, then sound and camera shake, then the UI tween. The
        // boss joins the player's enemy list only at the end, so it cannot be targeted during the
        // entrance.
        yield return new WaitForSeconds(delay);

        _animation.StopAnim();
        BossCombatMotion(motionName_APPEAR);

        yield return new WaitForSeconds(1.7f);

        Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("1Boss_Start");
        GameInfo_Cs.Instance.CamaraShake(0.23f, 0.45f);

        yield return new WaitForSeconds(0.6f);
        _gameBoss.StartUITween();

        yield return new WaitForSeconds(0.7f);
        Character.ArrayEnemy.Add(Game_Boss.m_gCurrentBoss);
        Character.m_bBossStartMoveState = true;

        BGM_Sound.Instance.SOUNDPLAY_BGM("battle02");
    }

    //=========================================================================
    #region ATTACK_CONDITION_VALUE
    void SetConditionAttackVlue()
    {

        for (int a = 0; a < iConditionAttackValue.Length; a++)
        {
            // Random.Range on ints excludes the upper bound, hence the +1 so the CinditionValueMax
            // value can be drawn.
            iConditionAttackValue[a] = Random.Range(CinditionValueMin[a], CinditionValueMax[a] + 1);
        }
    }
    #endregion




    #region NOMAL_ATTACK
    /// <summary>
    /// NOMAL種類ごとタイプ
    /// １：左２列攻撃
    /// ２：右２列攻撃
    /// ３：プレイヤーの列付近に３列攻撃
    /// ４：左右同時攻撃
    /// </summary>
    #region ATTACK_CYCLE
    public IEnumerator NomalAttack(float _startDelay)
    {
        // Waits, then starts one volley by name. During a summon or a whole attack it simply ends,
        // and the routine that owns the boss restarts the cycle later.
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            yield return new WaitForSeconds(_startDelay);

            if (Game_Boss.m_bSummonState == false && !m_bWholeAttack)
            {
                StartCoroutine("NomalColumnAttackType");
            }
        }
    }

    public IEnumerator NomalColumnAttackType()
    {
        // Refuses to run while a condition or whole attack owns the boss. This ends the normal
        // loop until that routine restarts it.
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE && e_Attack_Patten != BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_01 && e_Attack_Patten != BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_02 && e_Attack_Patten != BossInfo.e_ATTACK_PATTEN.WHOLE_ATTACK)
        {
            e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.NOMAL_ATTACK;

            // Values 1 to 10 are uniform: 8 to 10 (30%) strike right, 5 to 7 (30%) strike left,
            // and 1 to 4 (40%) strike both sides.
            int AttackTypeRandProbabilty = Random.Range(1, 11);



            if (AttackTypeRandProbabilty >= 8)
            {
                StartCoroutine(Hand_Right_Attack());
                yield return new WaitForSeconds(fRightAt_FinishDelay);
                if (Global.bProbability(iTargetAt_InvokeRate))
                {
                    // Player columns 1 to 4 are struck from the right-side table and 5 to 8 from
                    // the left-side table; the target routines index those tables with X-1 and
                    // X-5.
                    if (Character.m_iCurrentMatrix_Num_X <= 4)
                    {
                        StartCoroutine(Hand_Right_Target_Attack());
                    }
                    else
                    {
                        StartCoroutine(Hand_Left_Target_Attack());
                    }
                    yield return new WaitForSeconds(fTargetAt_FinishDelay);
                }
            }
            else if (AttackTypeRandProbabilty >= 5)
            {
                StartCoroutine(Hand_Left_Attack());
                yield return new WaitForSeconds(fLeftAt_FinishDelay);
                if (Global.bProbability(iTargetAt_InvokeRate))
                {
                    if (Character.m_iCurrentMatrix_Num_X <= 4)
                    {
                        StartCoroutine(Hand_Right_Target_Attack());
                    }
                    else
                    {
                        StartCoroutine(Hand_Left_Target_Attack());
                    }
                    yield return new WaitForSeconds(fTargetAt_FinishDelay);
                }
            }
            else
            {
                StartCoroutine(Hand_Both_Attack());
                yield return new WaitForSeconds(fBothAt_FinishDelay);
            }
            // The boss is IDLE again here. If ConditionAttack switches it to a condition pattern,
            // the NomalAttack started next hits the guard above and the loop stops.
            e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.IDLE;
            ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
            StartCoroutine("NomalAttack", 0.5f);
        }



    }

    IEnumerator Hand_Left_Attack()
    {

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            // Range(0, 3) yields 0 to 2, so a random left volley starts at 0, 0.5 or 1f and never
            // at 1.5f.
            int iRandPosX = Random.Range(0, 3);
            float fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandPosX];
            // Columns spawn before the motions play; their own notice delay, not the one second of
            // animation here, decides when they strike.
            NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fLeftAt_NoticeTime, iLeftAt_Damage);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_LEFT_READY);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_LEFT_ACT);

            GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
        }
    }
    IEnumerator Hand_Right_Attack()
    {

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            // Mirrors the left volley using the right-side table, so it starts at -2, -1.5 or -1f.
            int iRandPosX = Random.Range(0, 3);
            float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandPosX];

            NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fRightAt_NoticeTime, iRightAt_Damage);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_RIGHT_READY);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_RIGHT_ACT);

            GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
        }
    }

    IEnumerator Hand_Both_Attack()
    {

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            // One two-column volley on each side, both using the both-attack notice time and
            // damage.
            int iRandPosX = Random.Range(0, 3);
            float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandPosX];

            NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fBothAt_NoticeTime, iBothAt_Damage);

            iRandPosX = Random.Range(0, 3);
            fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandPosX];

            NomalColumnAttack(2, fBossNomalAttackPosX, FireMissile_Column, 0, fBothAt_NoticeTime, iBothAt_Damage);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_BOTH_READY);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_BOTH_ACT);

            GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
        }
    }



    IEnumerator Hand_Right_Target_Attack()
    {

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            // Valid for player columns 1 to 4 only, since the table has four entries. For example,
            // column 3 picks -1f, which NomalColumnAttack widens to -1.5, -1 and -0.5.
            int iRandPosX = Character.m_iCurrentMatrix_Num_X - 1;
            float fBossNomalAttackPosX = BossNomalAttackPosX_RIGHT[iRandPosX];
            NomalColumnAttack(3, fBossNomalAttackPosX, FireMissile_Column, 1, fTargetAt_NoticeTime, iTargetAt_Damage);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_RIGHT_READY);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_RIGHT_ACT);

            GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
        }
    }
    IEnumerator Hand_Left_Target_Attack()
    {

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            // For columns 5 to 8. Column 8 gives index 3 and 1.5f, which NomalColumnAttack shifts
            // to 0.5, 1 and 1.5 so the edge column stays in range.
            int iRandPosX = Character.m_iCurrentMatrix_Num_X - 5;
            float fBossNomalAttackPosX = BossNomalAttackPosX_LEFT[iRandPosX];

            NomalColumnAttack(3, fBossNomalAttackPosX, FireMissile_Column, 1, fTargetAt_NoticeTime, iTargetAt_Damage);

            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_LEFT_READY);
            yield return new WaitForSeconds(0.5f);

            BossCombatMotion(motionName_ATTACK_LEFT_ACT);
            GameInfo_Cs.Instance.CamaraShake(0.25f, 0.6f);
        }
    }
    #endregion

    #region ATTACK_FUNCTION

    /// <summary>
    /// Spawns _lineCount missile columns 0.5 apart on local X at depth 1.5. Type 0 starts at
    /// _linePosX; type 1 centres three columns on it, except at the edges 1.5f and -2f, so every
    /// run stays between -2 and 1.5. Each column gets the notice time as its delay, the damage, the
    /// boss's facing turned 90 degrees, and the boss as master.
    /// </summary>
    public void NomalColumnAttack(int _lineCount, float _linePosX, GameObject FireMissile_Column, int _attackType, float _noticeTime, int Damage)
    {
        if (_gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
        {
            return;
        }

        if (FireMissile_Column == null)
        {
            return;
        }


        for (int a = 0; a < _lineCount; a++)
        {
            ColumnManager _columnManager;
            GameObject CurrentColumn = Instantiate(FireMissile_Column) as GameObject;
            _columnManager = CurrentColumn.GetComponent<ColumnManager>();
            _columnManager.fColumnDelayAttack = _noticeTime;
            _columnManager.iColumnDamage = Damage;

            if (_attackType == 0)
            {
                CurrentColumn.transform.localPosition = new Vector3((_linePosX + a * 0.5f), 0, 1.5f);
            }
            else if (_attackType == 1)
            {
                // Exact float comparison works because _linePosX comes straight from the position
                // tables.
                if (_linePosX == 1.5f)
                {
                    CurrentColumn.transform.localPosition = new Vector3(((_linePosX - 1f) + a * 0.5f), 0, 1.5f);
                }
                else if (_linePosX == -2f)
                {
                    CurrentColumn.transform.localPosition = new Vector3((_linePosX + a * 0.5f), 0, 1.5f);
                }
                else
                {
                    CurrentColumn.transform.localPosition = new Vector3(((_linePosX - 0.5f) + a * 0.5f), 0, 1.5f);
                }
            }

            CurrentColumn.transform.localEulerAngles = Game_Boss.m_gCurrentBoss.transform.localEulerAngles + new Vector3(0, 90, 0); ;
            _columnManager.Fire_Column_TimeLag_Attack(100);
            _columnManager.GetMaster = Game_Boss.m_gCurrentBoss;
        }

    }
    #endregion

    #endregion
    // ==================== == ======
    // ==================== == =================== ======
    // ==================== == =================== ======

    #region CONDITION_ATTACK
    /// <summary>
    /// CONDITION攻撃
    /// 【１】雑魚のソンファン。終わったら無敵解除とともに元の行動に復活
    /// 【２】カードの雨降りは降り終わるまで継続する
    /// </summary>




    //   【１型】，【２型】

    #region ATTACK_CONDITION_VALUE

    public void ConditionAttack(int _remainHP_Percent)
    {
        // Called after every volley, summon, drop rain and whole attack with the HP percent stored
        // by SetHpLabel. It does nothing mid-volley, mid-whole-attack or after death.
        if (
            e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.NOMAL_ATTACK ||
            e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.WHOLE_ATTACK ||
            _gameBoss.e_bossState == Game_Boss.E_BossState.DIE)
        {
            return;
        }

        // Thresholds ascend, so the first match is the lowest one at or above the HP percent. For
        // example, thresholds 12, 23, 33, 44 and HP 42 match index 3; indices 3 to 7 are spent and
        // 0 to 2 remain. A hit that skips several thresholds still fires only one attack.
        for (int a = 0; a < iConditionAttackValue.Length; a++)
        {
            if (_remainHP_Percent <= iConditionAttackValue[a])
            {
                ConditionAttackFlag(a);
                // Even indices start the drop rain and odd ones start the summon; index 3 above
                // selects CONDITION_ATTACK_01.
                e_Attack_Patten = a % 2 == 0 ? BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_02 : BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_01;
            }
        }

        if (e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_01)
        {
            // Stopping by name before starting keeps a single instance of each routine running.
            StopCoroutine("ConditionAttack_Boss_01");
            StartCoroutine("ConditionAttack_Boss_01");
        }
        else if (e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_02)
        {
            StopCoroutine("ConditionAttack_Boss_01");
            StopCoroutine("ConditionAttack_Boss_02");
            StartCoroutine("ConditionAttack_Boss_02");
        }
    }

    /// <summary>
    /// Marks the matched threshold and every one above it with -999, which is below any HP percent,
    /// so they never match again.
    /// </summary>
    private void ConditionAttackFlag(int MinValue)
    {
        for (int MinIndex = MinValue; MinIndex < 8; MinIndex++)
        {
            iConditionAttackValue[MinIndex] = -999;
        }
    }

    #endregion
    //  【１型】

    #region ATTACK_CONDITION_01
    public IEnumerator ConditionAttack_Boss_01()
    {
        // Summon: the boss becomes untargetable (collider off, removed from the enemy list) and
        // sets m_bSummonState, which BossSummonLoad reads to spawn waves. BossSummonLoad clears
        // the flag after its last wave, and this loop notices within 0.5 seconds.
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            _gameBoss.BossUnbeatableEffectMake();

            BossCombatMotion(motionName_APPEAR);

            Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("Boss_Summon");

            Character.ArrayEnemy.Clear();
            Character.TargetEnemy = null;

            Col_BossCollider.enabled = false;

            yield return new WaitForSeconds(1.8f);

            Game_Boss.m_bSummonState = true;

            while (Game_Boss.m_bSummonState)
            {
                yield return new WaitForSeconds(0.5f);

                if (Game_Boss.m_bSummonState == false)
                {
                    Character.ArrayEnemy.Add(gameObject);
                    Col_BossCollider.enabled = true;
                    e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.IDLE;

                    _gameBoss.BossUnbeatableEffectClear();
                    ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);

                    // A pending whole attack takes over instead, and its own finish restarts the
                    // normal cycle.
                    if (!bWantWholeFlag)
                    {
                        StartCoroutine("NomalAttack", 0.5f);
                    }
                }
            }
        }

    }
    #endregion

    //  【２型】

    #region ATTACK_CONDITION_02
    public IEnumerator ConditionAttack_Boss_02()
    {
        // Drop rain: after a 1.2 second wind-up, objects fall one by one onto the player's
        // position, and the cycle resumes after the finish delay.
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            _gameBoss.BossSkillEffectMake();

            BossCombatMotion(motionName_APPEAR);

            Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("1Boss_DropAttack1", 0.5f);

            yield return new WaitForSeconds(1.2f);

            int DropCount = iDropAt_DropCount;
            float DropGapTime = fDropAt_GapTime;

            m_bDropObjectState = true;
            for (int a = 0; a < DropCount; a++)
            {
                GameObject CurrentDropObject = Instantiate(g_DropObject) as GameObject;
                // Each object is placed where the player stands when it spawns, so drops follow
                // the player. For example, 5 drops at 0.4 seconds span 2 seconds.
                CurrentDropObject.transform.position = Global.m_gCurrentCharacter.transform.position;
                CurrentDropObject.GetComponent<Boss_DropObject>().NoticeTime = fDropAt_NoticeTime;
                CurrentDropObject.GetComponent<Boss_DropObject>().Damage = iDropAt_Damage;


                yield return new WaitForSeconds(DropGapTime);
            }

            yield return new WaitForSeconds(fDropAt_FinishDelay);

            // If a whole attack took over meanwhile, the pattern is WHOLE_ATTACK and this routine
            // ends without touching it.
            if (e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_02)
            {
                e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.IDLE;

                _gameBoss.BossSkillEffectClear();
                ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);


                if (!bWantWholeFlag)
                {
                    StartCoroutine("NomalAttack", 0.5f);
                }
            }
        }
    }
    #endregion
    #endregion
    // ==================== == ======
    // ==================== == =================== ======
    // ==================== == =================== ======

    #region WHOLE_ATTACK
    /// <summary>
    /// WHOLE攻撃
    /// </summary>
    /// 

    public void WholeAttack_Boss01(float _attackTime)
    {
        // Schedules the whole attack after _attackTime seconds, except while a volley or condition
        // attack is running. It resets iWholeAttackFlag so that, among the waiting coroutines,
        // only the first to increment it proceeds.
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            iWholeAttackFlag = 0;
            if (e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.NOMAL_ATTACK ||
                e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_01 ||
                e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.CONDITION_ATTACK_02)
            {
                return;
            }

            StopCoroutine("_WholeAttack_Boss01");
            StartCoroutine(_WholeAttack_Boss01(_attackTime));
        }
    }

    public IEnumerator _WholeAttack_Boss01(float _attackTime)
    {
        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            yield return new WaitForSeconds(_attackTime);


            // From here the summon and drop routines stop restarting the normal cycle. The loop
            // polls once a second until the pattern is IDLE, which volleys reach for 0.5 seconds
            // between rounds. Each poll calls WholeAttack_Boss01(0), which resets the flag and, if
            // idle, starts another instance with no wait.
            bWantWholeFlag = true;
            while (e_Attack_Patten != BossInfo.e_ATTACK_PATTEN.IDLE && !m_bWholeAttack)
            {
                yield return new WaitForSeconds(1);

                StopCoroutine("_WholeAttack_Boss01");
                WholeAttack_Boss01(0);
            }


            // Every instance that leaves the loop increments the counter; only the one that brings
            // it to 1 performs the attack, and the others fall through.
            iWholeAttackFlag++;
            if (iWholeAttackFlag == 1)
            {
                // Set before CoruotineClear so NomalAttack cannot start a new volley in the
                // meantime.
                m_bWholeAttack = true;

                CoruotineClear();

                e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.WHOLE_ATTACK;

                if (e_Attack_Patten == BossInfo.e_ATTACK_PATTEN.WHOLE_ATTACK)
                {

                    yield return new WaitForSeconds(1f);

                    BossCombatMotion(motionName_APPEAR);

                    _gameBoss.BossSkillEffectMake();

                    yield return new WaitForSeconds(1.5f);

                    if (g_WholeObject != null)
                    {
                        SetShieldPosIndex();

                        GameObject CurrentObject = Instantiate(g_WholeObject) as GameObject;
                        CurrentObject.transform.localPosition = new Vector3(-2f, 0f, 1.5f);

                        CurrentObject.GetComponent<WholeAttack>().fColumnDelayAttack = fDeadlyAt_NoticeTime;
                        CurrentObject.GetComponent<WholeAttack>().Damage = iDeadlyAt_Damage;

                        Sound_Effect.Instance.SOUNDPLAY_EFFECT("1Boss_DeadlyAttack", fDeadlyAt_NoticeTime);

                        int shieldCount = 2;
                        // Picks one of the twelve rows of iUseShieldIndex, and both shields use
                        // its tiles. For example, row 5 {19, 33} places shields on
                        // g_TileObject[18] and [32].
                        int RandShieldFirstPos = Random.Range(0, 12);
                        int RandShieldSecondPos = Random.Range(0, 2);

                        for (int a = 0; a < shieldCount; a++)
                        {
                            CurrentObject = Instantiate(g_ShieldEffect) as GameObject;
                            CurrentObject.transform.localPosition = _gameBoss.g_TileObject[GetShieldPosIndex(RandShieldFirstPos, a)].transform.position;
                        }
                    }

                    // Holds the boss for the finish delay plus 3 seconds before resuming.
                    yield return new WaitForSeconds(fDeadlyAt_FinishDelay + 3f);


                    // Re-armed while the pattern is still WHOLE_ATTACK, which is not among the
                    // states that make WholeAttack_Boss01 bail out, so the timer restarts here
                    // unless the boss is dead.
                    WholeAttack_Boss01(iBossWholeAttackDelayTime);

                    m_bWholeAttack = false;
                    bWantWholeFlag = false;

                    _gameBoss.BossSkillEffectClear();

                    e_Attack_Patten = BossInfo.e_ATTACK_PATTEN.IDLE;

                    CoruotineClear();

                    // The condition check comes before the restart so a crossed threshold takes
                    // priority; the volley started next then sees the condition pattern and stops.
                    ConditionAttack(_gameBoss.m_iBossCurrentHP_Precent);
                    StartCoroutine("NomalAttack", 0f);
                }
            }
        }

    }
    #endregion

    // ==================== == ======
    // ==================== == =================== ======
    // ==================== == =================== ======

    #region ETCetera

    void CoruotineClear()
    {
        // Stops only routines started by name: the normal loop and the drop rain. The Hand_*
        // volleys and the summon loop keep running.
        StopCoroutine("NomalAttack");
        StopCoroutine("NomalColumnAttackType");
        StopCoroutine("ConditionAttack_Boss_02");
    }


    public void SetHpLabel()
    {
        // The percent is read from the HP slider and truncated, so 0.876 gives 87. BossHit updates
        // the slider first. The stored value feeds ConditionAttack and the summon's half trap.
        int iTemp_Percent = (int)(_gameBoss.slider_BossHp.value * 100f);
        lbl_BossHP.text = iTemp_Percent + "%";
        _gameBoss.m_iBossCurrentHP_Precent = iTemp_Percent;
    }



    /// <summary>
    /// HP is clamped at zero, but the score stack receives the full P_Damage even past zero. Every
    /// hit at zero HP starts BossDie, and its DIE check lets only the first run the death sequence.
    /// </summary>
    public void BossHit(int P_Damage)
    {
        i_CurrentHp -= P_Damage;
        if (i_CurrentHp < 0)
        {
            i_CurrentHp = 0;
        }
        _gameBoss._bossScore.iStack_SetDamage += P_Damage;

        _gameBoss.HP_Slider_Decline(i_CurrentHp, i_StartHp, P_Damage);


        SetHpLabel();
        if (i_CurrentHp <= 0)
        {

            StartCoroutine(BossDie(1.35f));
        }
    }

    void SetShieldPosIndex()
    {
        // Rebuilds arr_ShieldPos as zero-based copies of UseShieldIndex.
        arr_ShieldPos.Clear();

        for (int a = 0; a < UseShieldIndex.Length; a++)
        {
            arr_ShieldPos.Add(UseShieldIndex[a] - 1);
        }
    }

    int GetShieldPosIndex(int firstRand, int secondRand)
    {
        // Converts a one-based tile number into an index for g_TileObject.
        return iUseShieldIndex[firstRand, secondRand] - 1;
    }

    IEnumerator BossDie(float delay)
    {


        // Clears the player's targets on every call. Only the first call, made while the state is
        // not yet DIE, counts the play, grants achievements at 1, 10 and 100 fights plus the hero
        // one, shows results, and after the delay hides the boss.
        Character.TargetEnemy = null;
        Character.ArrayEnemy.Clear();

        if (_gameBoss.e_bossState != Game_Boss.E_BossState.DIE)
        {
            _gameBoss.e_bossState = Game_Boss.E_BossState.DIE;
            Global.BOSSGAME_PLAY_COUNT++;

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


            AchievementManager.Instance.AchievementComplete(Ach_ID.ACH_BOSSGAME_HERO);




            Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("1Boss_Death");

            GameObject CurrentEffect = Instantiate(g_DestroyEffect, new Vector3(-0.2635138f, 0.7539554f, 1.697857f), Quaternion.identity) as GameObject;
            StartCoroutine(GameInfo_Cs.Instance.SlowMotion(0.05f, 1.2f));

            Game_Boss.m_bLastBossClear = true;

            _gameBoss.GetShowResult();
            CoruotineClear();

            // Once die is playing, BossCombatMotion refuses any other motion, so attack routines
            // still winding down cannot replace it.
            _animation.StopAnim();
            _animation.PlayerAnim(motionName_DIE);
            _gameBoss.BossDie();

            yield return new WaitForSeconds(delay);

            CoruotineClear();
            collider.enabled = false;
            gameObject.SetActive(false);
        }

    }



    void BossCombatMotion(string motionName)
    {
        // Keeps the death animation from being overridden by a late attack or appear motion.
        if (_animation.animation.IsPlaying(motionName_DIE))
        {
            return;
        }
        _animation.PlayerAnim(motionName);
    }

    #endregion


}
