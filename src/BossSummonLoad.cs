/*
 * Spawns minion waves while Game_Boss.m_bSummonState is on, a flag the boss's summon routine sets.
 * Each frame CallEnemy checks the flag. On the first frame of a summon it draws a group index, and
 * every RespawnTime seconds it reads that group's speed and count for Global.StageStep and passes
 * them to SetWave. GetStageStep advances the step and group through shared Global counters and
 * finally turns the summon off, which lets the boss resume.
 */
using UnityEngine;
using System.Collections;

public class BossSummonLoad : MonoBehaviour
{
    StageSetting_Boss _stageSetting;
    Game_Boss _gameBoss;

    float RespawnTime, EnemySpeed;
    /// <summary>
    /// CurrentTime starts at 50 with LastTime at 0, so when RespawnTime is below 50 the first wave
    /// comes on the first frame of a summon.
    /// </summary>
    float CurrentTime = 50f, LastTime;
    int MonsterCount;

    bool bInitFlag;

    int iBossSummonCount;
    int RandInt;

    ArrayList RandValue = new ArrayList();

    void Awake()
    {
        _gameBoss = GetComponent<Game_Boss>();
        _stageSetting = GetComponent<StageSetting_Boss>();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CallEnemy();
    }

    void InitSummonSetting()
    {
        RandValue.Clear();
        // Summon n draws its group from 3(n-1) to 3n-1: the first summon uses groups 0 to 2 and
        // the second uses 3 to 5.
        SetNotDuplicationInt(0 + ((iBossSummonCount - 1) * 3), 3 * iBossSummonCount);
        Global.GroupIndex = RandInt;

        RespawnTime = _stageSetting._group01[Global.GroupIndex].ResponeTime[Global.StageStep];
        EnemySpeed = _stageSetting._group01[Global.GroupIndex].MoveSpeed[Global.StageStep];
        MonsterCount = _stageSetting._group01[Global.GroupIndex].MonsterCount[Global.StageStep];

    }

    void CallEnemy()
    {
        if (!GameInfo_Cs.Instance.bGameStateIsPlayChk())
            return;

        if (Game_Boss.m_bSummonState == false)
        {
            bInitFlag = false;
            CurrentTime = 50f;
            LastTime = 0f;
            return;
        }

        if (!bInitFlag)
        {
            iBossSummonCount++;
            bInitFlag = true;
            InitSummonSetting();
        }


        CurrentTime += Time.deltaTime;
        if (CurrentTime - LastTime > RespawnTime)
        {
            RespawnTime = _stageSetting._group01[Global.GroupIndex].ResponeTime[Global.StageStep];
            EnemySpeed = _stageSetting._group01[Global.GroupIndex].MoveSpeed[Global.StageStep];
            MonsterCount = _stageSetting._group01[Global.GroupIndex].MonsterCount[Global.StageStep];

            if (Game_Boss.m_iInputBossGameID == Game_Boss.m_iGameID_BOSS_02 || Game_Boss.m_iInputBossGameID == Game_Boss.m_iGameID_BOSS_03)
            {
                // Only for bosses 02 and 03: once HP is at or below half, every wave also triggers
                // the half trap.
                if (_gameBoss.m_iBossCurrentHP_Precent <= 50)
                {
                    _gameBoss.InvokeHalfTrap();
                }
            }

            _gameBoss.SetWave(EnemySpeed, MonsterCount, _stageSetting.MonsterIndex);

            GetStageStep();

            LastTime = CurrentTime;
        }
    }

    public void GetStageStep()
    {
        Global.StageStep++;
        // From GroupStep 0, five waves finish the first group and GroupUp moves to step 1 with a
        // new group; the fifth wave there ends the summon and resets both counters.
        if (Global.GroupStep == 1 && Global.StageStep == 5)
        {
            Game_Boss.m_bSummonState = false;
            Global.GroupStep = 0;
            Global.StageStep = 0;
        }

        else if (Global.StageStep >= 5)
        {
            Global.StageStep = 0;
            GroupUp();
        }
    }

    void GroupUp()
    {
        Global.GroupStep++;
        // When the level's group count is reached, the step wraps to 0 and the draw history is
        // cleared.
        if (Global.GroupStep >= _stageSetting.GroupSize[Global.StageLevel - 1])
        {
            Global.GroupStep = 0;

            RandValue.Clear();
        }

        SetNotDuplicationInt(0 + ((iBossSummonCount - 1) * 3), 3 * iBossSummonCount);
        Global.GroupIndex = RandInt;
    }

    void SetNotDuplicationInt(int min, int max)
    {
        RandInt = 0;
        bool bFlag = true;

        // Draws from [min, max) and redraws recursively until the value is not in RandValue; only
        // the innermost call records the value and sets RandInt.
        int rand = Random.Range(min, max);
        if (RandValue.Count > 0)
        {
            for (int a = 0; a < RandValue.Count; a++)
            {
                if (rand == (int)RandValue[a])
                {
                    SetNotDuplicationInt(min, max);
                    bFlag = false;
                    break;
                }
            }
        }

        if (bFlag)
        {
            RandValue.Add(rand);
            RandInt = rand;
        }
    }
}
