/*
 * Shows a warning object for fNoticeTime seconds, then swaps it for the magic object and shakes
 * the camera.
 */
using UnityEngine;
using System.Collections;

public class BossMagic : MonoBehaviour
{
    public GameObject g_NoticeObject;
    public GameObject g_MagicObject;

    public float FireDelay;

    public float fNoticeTime;

    public ActiveFalseTime _activeTime;

    void Start()
    {
        // Gives the ActiveFalseTime component the same duration as the warning delay.
        _activeTime.Time = fNoticeTime;

        StartCoroutine(FireMagic(fNoticeTime));
    }

    IEnumerator FireMagic(float _fireTime)
    {
        yield return new WaitForSeconds(_fireTime);

        g_NoticeObject.SetActive(false);
        g_MagicObject.SetActive(true);

        GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);
    }
}
