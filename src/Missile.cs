/*
 * Homing projectile that flies toward the enemy targeted when it woke, and deactivates itself if
 * that target disappears or the shared target changes. On trigger contact with an ENEMY- or
 * BOSS-tagged object it scales the current character's damage by the double-damage rate. It
 * applies that damage to each hit-receiving component found on the object, then plays a sound,
 * spawns effects and deactivates.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
	
	public float	BulletSpeed;	
	public GameObject	HitEffect;
	public GameObject	g_HitImage;
	GameObject	CurrentEffect;
	/// <summary>
	/// Captured in Awake; MoveMissile compares the live Character.TargetEnemy against it, so a
	/// retarget cancels this missile.
	/// </summary>
	GameObject	StartTarget;
	Transform	_transform;
	
	/// <summary>
	/// Shared by every missile; cycles 0..3 to stagger hit images at z offsets 0, -0.4, -0.8 and
	/// -1.2.
	/// </summary>
	public static int m_iHitImageCount = 0;

	Character	_cahracter;
	CharValueInfo	_charValue;
	
	#region MonoBehaviour Methods
	
	void Awake()
	{
		_transform = transform;
		_cahracter = Global.m_gCurrentCharacter.GetComponent<Character>();
		_charValue = Global.m_gCurrentCharacter.GetComponent<CharValueInfo>();
		StartTarget = Character.TargetEnemy;
	}
	
	void Update () 
	{
		MoveMissile(Character.TargetEnemy);
	}
	
	#endregion

	#region Private Methods
	
	public void MoveMissile(GameObject Target)
	{
		if(Target == null || StartTarget != Target)
		{
			gameObject.SetActive(false);
			return;
		}
		
		_transform.LookAt(Target.transform.position);
		
		// Advances BulletSpeed * deltaTime along the unit direction; speed 10 at 0.02 s per frame
		// moves 0.2 units.
		_transform.localPosition += Time.deltaTime * BulletSpeed * (Target.transform.position - _transform.localPosition).normalized;
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "ENEMY" || col.gameObject.tag == "BOSS")
		{
			float _fDoubleRate = CashCharacterAbility.CASH_DoubleDamage();
			
			if(col.gameObject.GetComponent<Enemy>() != null)
			{
				Enemy enemy = col.gameObject.GetComponent<Enemy>();
				if(enemy != null)
				{
					// Damage truncates toward zero: 25 damage at rate 1.5 gives (int)37.5 = 37.
					enemy.EnemyHit((int)((float)_cahracter.m_iCurrentDamage* _fDoubleRate));					
				}
			}
			
			if(col.gameObject.GetComponent<BossInfo>() != null)
			{
				BossInfo boss = col.gameObject.GetComponent<BossInfo>();
				
				if(boss != null)
				{
					boss.BossHit((int)((float)_cahracter.m_iCurrentDamage* _fDoubleRate));
				}
			}
			
			if(col.gameObject.GetComponent<BossAI_02>() != null)
			{
				BossAI_02 boss = col.gameObject.GetComponent<BossAI_02>();
				
				if(boss != null)
				{
					boss.BossHit((int)((float)_cahracter.m_iCurrentDamage* _fDoubleRate));
				}
			}		
			
			if(col.gameObject.GetComponent<BossAI_03>() != null)
			{
				BossAI_03 boss = col.gameObject.GetComponent<BossAI_03>();
				
				if(boss != null)
				{
					boss.BossHit((int)((float)_cahracter.m_iCurrentDamage* _fDoubleRate));
				}
			}			
			
			

			Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("MonsterReaction");


			// A rate of exactly 1 means no double damage, so only the hit effect spawns; any other
			// rate also drops a staggered hit image.
			if(_fDoubleRate == 1f) CurrentEffect = Instantiate(HitEffect) as GameObject;
			else
			{
				if(m_iHitImageCount > 3) 
				{
					m_iHitImageCount = 0;
				}
				
				CurrentEffect = Instantiate(HitEffect) as GameObject;
				GameObject go = Instantiate(g_HitImage) as GameObject;
				go.transform.position = col.gameObject.transform.position + new Vector3(0.4f, 1, m_iHitImageCount * -0.4f);
				go.transform.localEulerAngles = new Vector3(45,180,0);
				
				
				m_iHitImageCount++;
			}
			if(col.gameObject.tag == "BOSS") CurrentEffect.transform.localPosition = _transform.localPosition;
			else CurrentEffect.transform.localPosition = col.gameObject.transform.localPosition;
			
			CurrentEffect.transform.LookAt(Global.m_gCurrentCharacter.transform);
			
			
			gameObject.SetActive(false);
		}
	}
	#endregion
}
