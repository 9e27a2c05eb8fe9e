/*
 * Moves one column of an attack each frame, up to local height 0 and later down to -1. Its owner
 * steers it: a ColumnManager on the parent, or else a WholeAttack assigned in the inspector or
 * found two levels up. The owner supplies rise and sink speeds, the burrow flag that switches
 * direction, and the damage dealt when the column first touches the player. On reaching -1 the
 * column calls the owner's BurrowComplete.
 */
using UnityEngine;

public class ColumnMissile : MonoBehaviour
{
    /// <summary>
    /// Static, so one hit across all columns blocks the rest; the column owner clears it when its
    /// attack starts to raise the columns.
    /// </summary>
    public static bool bHitFlag;

    public GameObject HitEffect;

    private GameObject CurrentEffect;

    private GameObject g_MissileMaster;

    private Transform _transform;

    private ColumnManager _columnManager;

    public WholeAttack _wholeAttack;

    public int ColumnDamage;

    private void Awake()
    {
        _transform = transform;
        // If neither owner is found, every owner check below fails and the column never moves or
        // deals damage.
        _columnManager = _transform.parent.gameObject.GetComponent<ColumnManager>();
        if (_columnManager == null && _wholeAttack == null)
        {
            _wholeAttack = _transform.parent.transform.parent.gameObject.GetComponent<WholeAttack>();
        }
    }

    private void Start()
    {
        if (_columnManager != null)
        {
            GetMaster(_columnManager.GetMaster);
        }
        if (_wholeAttack != null)
        {
            GetMaster(_wholeAttack.GetMaster);
        }
    }

    /// <summary>
    /// Direction is checked every frame, so setting the owner's burrow flag reverses movement on
    /// the next frame.
    /// </summary>
    private void Update()
    {
        if (_columnManager != null)
        {
            if (!_columnManager.m_bBurrowFlag)
            {
                UpColumn();
            }
            else
            {
                DownColumn();
            }
        }
        if (_wholeAttack != null)
        {
            if (!_wholeAttack.m_bBurrowFlag)
            {
                UpColumn();
            }
            else
            {
                DownColumn();
            }
        }
    }

    private void UpColumn()
    {
        if (_columnManager != null)
        {
            // Start_UpTime is a speed in units per second. From y = -1 at speed 2, the column
            // reaches 0 in 0.5 s, and the else branch clamps any overshoot to exactly 0.
            if (_transform.localPosition.y < 0f)
            {
                _transform.localPosition += new Vector3(0f, _columnManager.Start_UpTime * Time.deltaTime, 0f);
            }
            else
            {
                _transform.localPosition = new Vector3(_transform.localPosition.x, 0f, _transform.localPosition.z);
            }
        }
        if (_wholeAttack != null)
        {
            if (_transform.localPosition.y < 0f)
            {
                _transform.localPosition += new Vector3(0f, _wholeAttack.Start_UpTime * Time.deltaTime, 0f);
            }
            else
            {
                _transform.localPosition = new Vector3(_transform.localPosition.x, 0f, _transform.localPosition.z);
            }
        }
    }

    private void DownColumn()
    {
        // The collider is switched off before sinking, so a retreating column raises no further
        // trigger hits.
        if (gameObject.collider.enabled)
        {
            gameObject.collider.enabled = false;
        }
        if (_columnManager != null)
        {
            // End_BurrowTime is likewise a speed. At 4 units per second, a column at 0 takes 0.25
            // s to reach -1.
            if (_transform.localPosition.y > -1f)
            {
                _transform.localPosition -= new Vector3(0f, _columnManager.End_BurrowTime * Time.deltaTime, 0f);
            }
            else
            {
                // Clamped at -1. BurrowComplete on a ColumnManager deactivates the parent, which
                // also stops this column's Update.
                _transform.localPosition = new Vector3(_transform.localPosition.x, -1f, _transform.localPosition.z);
                _columnManager.BurrowComplete();
            }
        }
        if (_wholeAttack != null)
        {
            if (_transform.localPosition.y > -1f)
            {
                _transform.localPosition -= new Vector3(0f, _wholeAttack.End_BurrowTime * Time.deltaTime, 0f);
            }
            else
            {
                _transform.localPosition = new Vector3(_transform.localPosition.x, -1f, _transform.localPosition.z);
                _wholeAttack.BurrowComplete();
            }
        }
    }

    public void GetMaster(GameObject _gameObject)
    {
        g_MissileMaster = _gameObject;
    }

    private void OnTriggerEnter(Collider col)
    {
        // Needs a Character component on the PLAYER-tagged object. The damage amount comes from
        // whichever owner this column has.
        if (col.gameObject.tag == "PLAYER" && !bHitFlag)
        {
            bHitFlag = true;
            Character _character = col.gameObject.GetComponent<Character>();
            if (_columnManager != null)
            {
                _character.PlayerHit(_columnManager.iColumnDamage);
            }
            if (_wholeAttack != null)
            {
                _character.PlayerHit(_wholeAttack.Damage);
            }
        }
    }
}
