/*
 * Raises a row of column objects one after another, after an optional delay. After a further pause
 * it sets a burrow flag that each ColumnMissile child polls in order to sink. The first child to
 * finish sinking calls BurrowComplete, which deactivates this object and so every column with it.
 */
using System.Collections;
using UnityEngine;

public class ColumnManager : MonoBehaviour
{
    private const int COLUMN_MAX_COUNT = 8;

    private GameObject g_ColumnMaster;

    public ActiveFalseTime _activeFalseTime;

    public GameObject[] g_ColumnObject = new GameObject[COLUMN_MAX_COUNT];

    public float Start_GapTime;

    public float Start_UpTime;

    public float End_BurrowDelay;

    public float End_BurrowTime;

    public bool m_bBurrowFlag;

    public string Start_sz_easeType;

    public float fColumnDelayAttack;

    public int iColumnDamage;

    public GameObject GetMaster
    {
        get
        {
            return g_ColumnMaster;
        }
        set
        {
            g_ColumnMaster = value;
        }
    }

    private void Awake()
    {
        // Copies the attack delay into ActiveFalseTime, so its Time equals the wait in
        // Column_TimeLag_Attack.
        if (_activeFalseTime != null)
        {
            _activeFalseTime.Time = fColumnDelayAttack;
        }
    }

    private void Start()
    {
        m_bBurrowFlag = false;
    }

    public void Fire_Column_TimeLag_Attack(int _makeIndex)
    {
        StartCoroutine(Column_TimeLag_Attack(_makeIndex));
    }

    public IEnumerator Column_TimeLag_Attack(int _makeIndex)
    {
        if (_activeFalseTime != null)
        {
            yield return new WaitForSeconds(fColumnDelayAttack);
        }
        int currentColumnCount = 0;
        // Indices below 12 raise all 8 columns; 12 and above raise only the first 6.
        if (_makeIndex < 12)
        {
            currentColumnCount = COLUMN_MAX_COUNT;
        }
        else
        {
            currentColumnCount = 6;
        }
        Sound_Effect.Instance.SOUNDPLAY_EFFECT("MonsterAttack2", 0.05f);
        // Cleared here so this new attack can hit the player once.
        ColumnMissile.bHitFlag = false;
        for (int i = 0; i < currentColumnCount; i++)
        {
            g_ColumnObject[i].SetActive(true);
            // Columns appear Start_GapTime apart. With 8 columns and a 0.1 s gap, the last appears
            // 0.7 s after the first.
            yield return new WaitForSeconds(Start_GapTime);
        }
        yield return new WaitForSeconds(End_BurrowDelay);
        // ColumnMissile.Update sees this on its next frame and begins sinking.
        m_bBurrowFlag = true;
    }

    public void BurrowComplete()
    {
        gameObject.SetActive(false);
    }
}
