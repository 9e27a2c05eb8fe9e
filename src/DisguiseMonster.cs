/*
 * Runs a short-lived enemy from two coroutines started together in Start: at 0.7 s it plays its
 * attack animation and sound and spawns four missiles at its position, and at 1.7 s it spawns a
 * destruction effect, clears Game.Lst_DisguiseMonster and deactivates.
 */
using UnityEngine;
using System.Collections;

public class DisguiseMonster : MonoBehaviour {

    public GameObject g_EffDisguseDestroy;
    public GameObject g_DisguiseMissile;
    float f_LifeTime;
    float f_MissileDelay;

    C_Animation _aniMation;

    void Start()
    {
        _aniMation = GetComponentInChildren<C_Animation>();
        f_LifeTime = 1.7f;
        f_MissileDelay = 0.7f;
        StartCoroutine(DestroyDisguiseM());
        StartCoroutine(MissileFire());
    }



    /// <summary>
    /// 계란 발사 
    /// </summary>
    /// <returns></returns>
    IEnumerator MissileFire()
    {
        yield return new WaitForSeconds(f_MissileDelay);
        _aniMation.PlayerAnim("attack");        
        Sound_Effect.Instance.SOUNDPLAY_EFFECT("Magic_Sheep");
        for (int i = 0; i < 4; i++)
        {
            GameObject CurrentMissile = Instantiate(g_DisguiseMissile) as GameObject;
            CurrentMissile.transform.position = transform.position;
            // Yaw i * 90 gives 0, 90, 180 and 270 degrees; each missile moves along its own local
            // x axis, so the four fly out in perpendicular directions.
            CurrentMissile.transform.localEulerAngles = new Vector3(0f, i * 90, 0f);
        }
    }

    /// <summary>
    /// 변신 파괴 
    /// </summary>
    /// <returns></returns>
    IEnumerator DestroyDisguiseM()
    {
        yield return new WaitForSeconds(f_LifeTime);
        GameObject CurrentEffect = Instantiate(g_EffDisguseDestroy) as GameObject;
        CurrentEffect.transform.localPosition = transform.localPosition;
        Game.Lst_DisguiseMonster.Clear();
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PLAYER")
        {
            Character character = col.gameObject.GetComponent<Character>();
            character.CharacterDummyChange();
            // Deactivating stops this object's running coroutines, so a hit before 0.7 s means no
            // missiles, and no effect or list clearing either.
            gameObject.SetActive(false);
        }
    }
}
