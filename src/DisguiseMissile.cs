/*
 * Moves its object along its local x axis at 3.1 units per second each frame; touching a collider
 * tagged PLAYER calls CharacterDummyChange on that object's Character and deactivates the missile.
 */
using UnityEngine;

public class DisguiseMissile : MonoBehaviour {

    Transform _transform;
    float f_MissileSpeed;

    void Start()
    {
        _transform = transform;
        f_MissileSpeed = 3.1f;
    }

    void Update()
    {
        MissileMove();
    }

    /// <summary>
    /// 미사일 무브 
    /// </summary>
    void MissileMove()
    {
        _transform.Translate(f_MissileSpeed * Time.deltaTime, 0f, 0f);
    }


    /// <summary>
    /// 계란 미사일이 플레이어와 충돌 
    /// </summary>
    /// <param name="col"></param>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PLAYER")
        {
            Character character = col.gameObject.GetComponent<Character>();
            character.CharacterDummyChange();
            gameObject.SetActive(false);
        }
    }
}
