/*
 * Waits fNoticeTime seconds after Start, then activates the first skill effect.
 */
using UnityEngine;
using System.Collections;

public class Boss_SkillManager : MonoBehaviour
{
    public GameObject g_SkillEffect_01;

    public GameObject g_SkillEffect_DestroyEffect;

    public float fNoticeTime;

    public ActiveFalseTime _activeTime;

    public Trap _trap;

    void Start()
    {
        // The ActiveFalseTime component gets the same duration as this delay.
        _activeTime.Time = fNoticeTime;

        StartCoroutine(SkillFire(fNoticeTime));
    }

    IEnumerator SkillFire(float delay)
    {
        yield return new WaitForSeconds(delay);

        g_SkillEffect_01.SetActive(true);
    }
}
