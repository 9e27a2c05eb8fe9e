/*
 * Flies an enemy missile each frame and damages the first player it touches. Type 0 follows its
 * master's heading and hides once the master is gone, while other types slide along their local x
 * axis.
 */
using UnityEngine;

// 유도식 미사일 - 적 전용
public class EnemyMissile : MonoBehaviour {
	public GameObject	HitEffect;
	public float		fMissileSpeed;
	GameObject CurrentEffect;

	private GameObject	g_MissileMaster;
	private Transform	_transform;

	public int			iMissileType;
	public int			NoMaster_EnemyDamage;

	/// <summary>
	/// Set on the first player hit, so later trigger contacts deal no further damage.
	/// </summary>
	bool bHitFlag = false;
	
	void Start () {
		_transform = transform;
	}
	
	
	void Update () {
		SkillMissileMove();
	}
	
	public void GetMaster(GameObject _gameObject)
	{
		g_MissileMaster	= _gameObject;
	}

	void SkillMissileMove()
	{
		if (iMissileType == 0) // 보스가 마스터인 경우만
		{
			if (g_MissileMaster != null) {
				_transform.localEulerAngles = g_MissileMaster.transform.localEulerAngles;
				// Moves along the master's forward direction, not its own.
				_transform.localPosition    += g_MissileMaster.transform.forward * Time.deltaTime * fMissileSpeed;
			}
			else
			{
				this.gameObject.SetActive (false);
			}
		}
		else // 다른 적이 마스터인 경우
		{
			_transform.Translate(fMissileSpeed*Time.deltaTime,0,0);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "PLAYER" && !bHitFlag) {
			bHitFlag = true;
			// 데미지 넣기
			Character HitChar = col.gameObject.GetComponent<Character> ();
			// BP : 마스터가 있을 때
			if(g_MissileMaster != null)
			{
				// Damage is read at hit time from the master's Enemy component.
				Enemy ME	= g_MissileMaster.GetComponent<Enemy>();
				HitChar.PlayerHit(ME.Damage);
			}
			else // 마스터가 null일 때
				HitChar.PlayerHit(NoMaster_EnemyDamage);
			// 파티클 이팩트 출력.

			CurrentEffect	=  Instantiate(HitEffect) as GameObject;
			// The effect appears half a unit above the player's local position.
			CurrentEffect.transform.localPosition =
				col.gameObject.transform.localPosition+new Vector3(0,0.5f,0);
		}
	}
}
