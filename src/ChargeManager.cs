/*
 * Plays one charge attack when the object starts. Start reads ChargeType and the character's
 * current charge step (1-3), then launches the matching coroutine once. Each coroutine turns on a
 * leading run of its collider array, and that run grows with the step. It then shows effects:
 * knight variants in up to three timed waves, archer variants by tweening each effect forward with
 * a per-index delay, and wizard variants as a four-way cross plus more pieces on higher steps.
 * Collider and effect arrays are indexed in parallel, so each must hold at least as many assigned
 * objects as the step uses.
 */
using System.Collections;
using UnityEngine;

public class ChargeManager : MonoBehaviour
{
    /// <summary>
    /// Values match the integers stored in ChargeType, and Start compares against them through a
    /// cast.
    /// </summary>
    private enum ChargeKind
    {
        Knight01 = 1,
        Archer01 = 2,
        Wizard01 = 3,
        Knight02 = 4,
        Archer02 = 5,
        Wizard02 = 6,
        Knight03 = 7
    }

    /// <summary>
    /// Array length for each variant. Each coroutine subtracts a per-step offset from it to decide
    /// how many entries to use, so step 3 uses the full array in every variant.
    /// </summary>
    private const int Knight01_ChargingMaxCount = 7;

    private const int Archer01_ChargingMaxCount = 12;

    private const int Wizard01_ChargingMaxCount = 8;

    private const int Knight02_ChargingMaxCount = 15;

    private const int Archer02_ChargingMaxCount = 20;

    private const int Wizard02_ChargingMaxCount = 16;

    private const int Knight03_ChargingMaxCount = 19;

    /// <summary>
    /// Public statics, so each charge step has one value shared by every instance and by any class
    /// that reads or changes it.
    /// </summary>
    public static float CHARGING_FIRSTSTEP_DAMAGE = 2f;

    public static float CHARGING_SECONDSTEP_DAMAGE = 2.5f;

    public static float CHARGING_THIRDSTEP_DAMAGE = 3f;

    /// <summary>
    /// Selects the coroutine in Start. Values 1-7 follow ChargeKind, and any other value makes
    /// Start launch nothing.
    /// </summary>
    public int ChargeType;

    /// <summary>
    /// Unity serialization replaces these default arrays with the inspector's. The coroutines index
    /// up to the per-variant count, so a shorter array or an unassigned slot fails at SetActive.
    /// </summary>
    public GameObject[] Knight01_Charge_Collider = new GameObject[Knight01_ChargingMaxCount];

    public GameObject[] Knight01_Charge_Effect = new GameObject[Knight01_ChargingMaxCount];

    public GameObject[] Archer01_Charge_Collider = new GameObject[Archer01_ChargingMaxCount];

    public GameObject[] Archer01_Charge_Effect = new GameObject[Archer01_ChargingMaxCount];

    public GameObject[] Wizard01_Charge_Collider = new GameObject[Wizard01_ChargingMaxCount];

    public GameObject[] Wizard01_Charge_Effect = new GameObject[Wizard01_ChargingMaxCount];

    public GameObject[] Knight02_Charge_Collider = new GameObject[Knight02_ChargingMaxCount];

    public GameObject[] Knight02_Charge_Effect = new GameObject[Knight02_ChargingMaxCount];

    public GameObject[] Archer02_Charge_Collider = new GameObject[Archer02_ChargingMaxCount];

    public GameObject[] Archer02_Charge_Effect = new GameObject[Archer02_ChargingMaxCount];

    public GameObject[] Wizard02_Charge_Collider = new GameObject[Wizard02_ChargingMaxCount];

    public GameObject[] Wizard02_Charge_Effect = new GameObject[Wizard02_ChargingMaxCount];

    public GameObject[] Knight03_Charge_Collider = new GameObject[Knight03_ChargingMaxCount];

    public GameObject[] Knight03_Charge_Effect = new GameObject[Knight03_ChargingMaxCount];

    /// <summary>
    /// Seconds waited after each effect wave. These are private, so they are not set from the
    /// inspector.
    /// </summary>
    private float Knight01_Charge_GapTime = 0.12f;

    private float Archer01_Charge_GapTime = 0.12f;

    private float Wizard01_Charge_GapTime = 0.12f;

    private float Knight02_Charge_GapTime = 0.12f;

    private float Archer02_Charge_GapTime = 0.12f;

    private float Wizard02_Charge_GapTime = 0.12f;

    private float Knight03_Charge_GapTime = 0.12f;

    /// <summary>
    /// Runs once when the object becomes active. The step is read from Character.CurrentChargeStep
    /// only at this moment, so later changes do not affect an attack already running.
    /// </summary>
    private void Start()
    {
        if (ChargeType == (int)ChargeKind.Knight01)
        {
            StartCoroutine(Knight01_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Archer01)
        {
            StartCoroutine(Archer01_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Wizard01)
        {
            StartCoroutine(Wizard01_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Knight02)
        {
            StartCoroutine(Knight02_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Archer02)
        {
            StartCoroutine(Archer02_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Wizard02)
        {
            StartCoroutine(Wizard02_ChargeAttack(Character.CurrentChargeStep));
        }
        else if (ChargeType == (int)ChargeKind.Knight03)
        {
            StartCoroutine(Knight03_ChargeAttack(Character.CurrentChargeStep));
        }
    }

    /// <summary>
    /// Colliders: step 1 enables only index 0 (7 minus 6), step 2 enables 0-2 (7 minus 4), and step
    /// 3 enables all seven.
    /// </summary>
    public IEnumerator Knight01_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        int _minValue = 0;
        if (_chargingStep == 1)
        {
            _stepValue = 6;
        }
        else if (_chargingStep == 2)
        {
            _stepValue = 4;
        }
        else if (_chargingStep == 3)
        {
            _stepValue = 0;
        }
        for (int i = 0; i < Knight01_ChargingMaxCount - _stepValue; i++)
        {
            Knight01_Charge_Collider[i].SetActive(true);
        }
        // One wave per step reached, with bounds [0,1), [1,3) and [3,7). Each wave lights only
        // effects the previous one did not, and together the waves match the step's collider
        // range. A step of 0 leaves the offset at 0, so the loop above enables every collider, but
        // no wave runs.
        for (int i = 0; i < _chargingStep; i++)
        {
            if (i == 0)
            {
                // Each wave plays the same clip through a separate sound-effect instance.
                Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 6;
                _minValue = 0;
            }
            else if (i == 1)
            {
                Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 4;
                _minValue = 1;
            }
            else if (i == 2)
            {
                Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 0;
                _minValue = 3;
            }
            for (int j = _minValue; j < Knight01_ChargingMaxCount - _stepValue; j++)
            {
                Knight01_Charge_Effect[j].SetActive(true);
            }
            // The wait also follows the last wave, so the coroutine ends one gap after its final
            // effects.
            yield return new WaitForSeconds(Knight01_Charge_GapTime);
        }
    }

    /// <summary>
    /// No waves here: every chosen collider turns on at once while its effect travels into place.
    /// </summary>
    public IEnumerator Archer01_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("ArcherCharge");
        if (_chargingStep == 1)
        {
            _stepValue = 4;
        }
        else if (_chargingStep == 2)
        {
            _stepValue = 2;
        }
        else if (_chargingStep == 3)
        {
            _stepValue = 0;
        }
        // Step 1 uses 8 entries, step 2 uses 10 and step 3 uses all 12.
        for (int i = 0; i < Archer01_ChargingMaxCount - _stepValue; i++)
        {
            Archer01_Charge_Collider[i].SetActive(true);
            // Tweens each effect's local z to 0 over 0.162 s, starting 0.05 s later per index.
            // With 8 entries the last one starts after 0.35 s, while its collider is already
            // active.
            iTween.MoveTo(Archer01_Charge_Effect[i], iTween.Hash("z", 0, "easeType", "easeOutExpo", "loopType", "once", "time", 0.162, "delay", 0.05 * i, "Islocal", true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        }
        // At least one yield makes this an iterator; the zero-second wait lets it finish on a
        // later frame.
        yield return new WaitForSeconds(0f);
    }

    public IEnumerator Wizard01_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        int _minValue = 0;
        // Steps outside 1-3 skip both blocks below and enable nothing.
        if (_chargingStep == 1 || _chargingStep == 2 || _chargingStep == 3)
        {
            Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("MagicCharge");
            // Builds a cross: the first four colliders and effects turn on, and each effect is
            // turned 90 degrees further about Y (0, 90, 180, 270).
            for (int i = 0; i < 4; i++)
            {
                Wizard01_Charge_Collider[i].SetActive(true);
                Wizard01_Charge_Effect[i].SetActive(true);
                Wizard01_Charge_Effect[i].transform.localEulerAngles = new Vector3(0f, i * 90, 0f);
            }
        }
        // _stepValue and _minValue stay 0 here, so step 3 enables colliders 3-7 at once and,
        // after one gap, effects 0-7.
        if (_chargingStep == 3)
        {
            for (int k = 3; k < Wizard01_ChargingMaxCount - _stepValue; k++)
            {
                Wizard01_Charge_Collider[k].SetActive(true);
            }
            yield return new WaitForSeconds(Wizard01_Charge_GapTime);
            for (int l = _minValue; l < Wizard01_ChargingMaxCount - _stepValue; l++)
            {
                Wizard01_Charge_Effect[l].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Colliders: step 1 enables 0-2 (15 minus 12), step 2 enables 0-8 and step 3 enables all 15.
    /// </summary>
    public IEnumerator Knight02_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        int _minValue = 0;
        if (_chargingStep == 1)
        {
            _stepValue = 12;
        }
        else if (_chargingStep == 2)
        {
            _stepValue = 6;
        }
        else if (_chargingStep == 3)
        {
            _stepValue = 0;
        }
        for (int i = 0; i < Knight02_ChargingMaxCount - _stepValue; i++)
        {
            Knight02_Charge_Collider[i].SetActive(true);
        }
        // Waves light effects 0-2, 3-8 and 9-14, each ending where the matching step's colliders
        // end.
        for (int i = 0; i < _chargingStep; i++)
        {
            if (i == 0)
            {
                Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 12;
                _minValue = 0;
            }
            else if (i == 1)
            {
                Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 6;
                _minValue = 3;
            }
            else if (i == 2)
            {
                Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 0;
                _minValue = 9;
            }
            for (int j = _minValue; j < Knight02_ChargingMaxCount - _stepValue; j++)
            {
                Knight02_Charge_Effect[j].SetActive(true);
            }
            yield return new WaitForSeconds(Knight02_Charge_GapTime);
        }
    }

    public IEnumerator Archer02_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        if (_chargingStep == 1)
        {
            _stepValue = 8;
        }
        else if (_chargingStep == 2)
        {
            _stepValue = 4;
        }
        else if (_chargingStep == 3)
        {
            _stepValue = 0;
        }
        // Step 1 uses 12 entries, step 2 uses 16 and step 3 uses all 20.
        for (int i = 0; i < Archer02_ChargingMaxCount - _stepValue; i++)
        {
            Archer02_Charge_Collider[i].SetActive(true);
            // Same travel as the Archer01 attack but quicker: 0.143 s per effect with a 0.04 s
            // stagger per index, so entry 19 starts after 0.76 s.
            iTween.MoveTo(Archer02_Charge_Effect[i], iTween.Hash("z", 0, "easeType", "easeOutExpo", "loopType", "once", "time", 0.143, "delay", 0.04 * i, "Islocal", true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        }
        yield return new WaitForSeconds(0f);
    }

    public IEnumerator Wizard02_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        int _minValue = 0;
        if (_chargingStep == 1 || _chargingStep == 2 || _chargingStep == 3)
        {
            // Same four-way cross as the Wizard01 attack, shown for any step from 1 to 3.
            Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("MagicCharge");
            for (int i = 0; i < 4; i++)
            {
                Wizard02_Charge_Collider[i].SetActive(true);
                Wizard02_Charge_Effect[i].SetActive(true);
                Wizard02_Charge_Effect[i].transform.localEulerAngles = new Vector3(0f, i * 90, 0f);
            }
        }
        // Step 2 enables colliders 0-11 and step 3 enables all 16. Indices 0-3 are already on and
        // simply stay active.
        if (_chargingStep >= 2)
        {
            if (_chargingStep == 2)
            {
                _stepValue = 4;
            }
            else if (_chargingStep == 3)
            {
                _stepValue = 0;
            }
            for (int k = 0; k < Wizard02_ChargingMaxCount - _stepValue; k++)
            {
                Wizard02_Charge_Collider[k].SetActive(true);
            }
            // Waves start at l=1 because the first four effects were lit above: wave 2 lights
            // 4-11, wave 3 lights 12-15.
            for (int l = 1; l < _chargingStep; l++)
            {
                if (l == 1)
                {
                    _stepValue = 4;
                    _minValue = 4;
                }
                else if (l == 2)
                {
                    _stepValue = 0;
                    _minValue = 12;
                }
                for (int m = _minValue; m < Wizard02_ChargingMaxCount - _stepValue; m++)
                {
                    Wizard02_Charge_Effect[m].SetActive(true);
                }
                // Waits after every wave, including the last.
                yield return new WaitForSeconds(Wizard02_Charge_GapTime);
            }
        }
    }

    /// <summary>
    /// Colliders: step 1 enables 0-6 (19 minus 12), step 2 enables 0-12 and step 3 enables all 19.
    /// </summary>
    public IEnumerator Knight03_ChargeAttack(int _chargingStep)
    {
        int _stepValue = 0;
        int _minValue = 0;
        if (_chargingStep == 1)
        {
            _stepValue = 12;
        }
        else if (_chargingStep == 2)
        {
            _stepValue = 6;
        }
        else if (_chargingStep == 3)
        {
            _stepValue = 0;
        }
        for (int i = 0; i < Knight03_ChargingMaxCount - _stepValue; i++)
        {
            Knight03_Charge_Collider[i].SetActive(true);
        }
        // Waves light effects 0-6, 7-12 and 13-18, each ending where the matching step's colliders
        // end.
        for (int i = 0; i < _chargingStep; i++)
        {
            if (i == 0)
            {
                Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 12;
                _minValue = 0;
            }
            else if (i == 1)
            {
                Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 6;
                _minValue = 7;
            }
            else if (i == 2)
            {
                Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("KnightCharge");
                _stepValue = 0;
                _minValue = 13;
            }
            for (int j = _minValue; j < Knight03_ChargingMaxCount - _stepValue; j++)
            {
                Knight03_Charge_Effect[j].SetActive(true);
            }
            yield return new WaitForSeconds(Knight03_Charge_GapTime);
        }
    }
}
