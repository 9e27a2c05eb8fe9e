/*
 * Telegraphs a falling attack, then sets it off. Start shows the warning that matches LineCount;
 * after NoticeTime the coroutine flashes the drop object, plays a sound and a camera shake, and
 * spawns an explosion carrying this drop's damage.
 */
using UnityEngine;
using System.Collections;

public class Boss_DropObject : MonoBehaviour
{
    //떨어지는 오브젝트 줄 갯수 (2,3)
    public int LineCount;

    public GameObject g_DropObject;

    private GameObject g_CurrentDropNotice;

    public GameObject g_Drop_Explosion;

    //떨어지는 오브젝트 줄 갯수 (2,3)에 따른 경고 표시
    public GameObject g_DropObject_02_Notice;
    public GameObject g_DropObject_03_Notice;

    public float NoticeTime;

    public int Damage;

    void Start()
    {
        if(LineCount == 2)
        {
            g_CurrentDropNotice = g_DropObject_02_Notice;
        }

        if(LineCount == 3)
        {
            g_CurrentDropNotice = g_DropObject_03_Notice;
        }

        // A LineCount other than 2 or 3 leaves no warning chosen, but the drop still fires.
        if(g_CurrentDropNotice != null)
        {
            g_CurrentDropNotice.SetActive(true);
        }
        
        StartCoroutine(DropFire(NoticeTime));
    }

    IEnumerator DropFire(float delay)
    {
        yield return new WaitForSeconds(delay);

        g_DropObject.SetActive(true);

        // The drop object stays visible for only 0.2 seconds before the explosion replaces it.
        yield return new WaitForSeconds(0.2f);

        g_DropObject.SetActive(false);

        Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("FireAttack");

        GameInfo_Cs.Instance.CamaraShake(0.2f, 0.6f);

        var CurrentExplosion = Instantiate(g_Drop_Explosion) as GameObject;

        if(CurrentExplosion != null)
        {
            CurrentExplosion.transform.FindChild("Collder").gameObject.SetActive(true);
            // The explosion hurts the player by the damage the boss gave this drop.
            CurrentExplosion.GetComponentInChildren<Trap>().Damage = Damage;
        }

        // The explosion is spawned at the prefab's own position and only then moved onto this
        // object.
        CurrentExplosion.transform.position = transform.position;

    }
}
