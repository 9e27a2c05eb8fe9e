/*
 * Drives a missile spawned by Helper. Awake captures Character.TargetEnemy, and Update steers
 * toward whatever that field holds now. A trigger hit on the current target deals fHelperDamage,
 * spawns HitEffect facing Helper.m_gHelper and removes the missile.
 */
using UnityEngine;

/// <summary>
/// Homes on the target that was current at spawn and destroys itself once that target changes or is
/// gone.
/// </summary>
public class HelperMissile : MonoBehaviour {

	public float BulletSpeed;
	public GameObject HitEffect;
	private GameObject CurrentEffect;
	private GameObject StartTarget; 
	private Transform _transform;

	public int fHelperDamage;
	void Awake () {
		_transform = transform;
		// Awake runs inside Instantiate, so this records the target that was current at the moment
		// Helper fired.
		StartTarget = Character.TargetEnemy;
	}
	
	// Update is called once per frame
	void Update () {	
		MoveMissile(Character.TargetEnemy);
	}
	public void MoveMissile(GameObject Target)
	{
		if(Target == null || StartTarget != Target)
		{
			Destroy(gameObject);
			return;
		}
		_transform.LookAt(Target.transform.position);	
		// Moves BulletSpeed * deltaTime units per frame in local space along the unit direction,
		// whatever the distance. For example, a speed of 6 at 0.033 s per frame moves about 0.2
		// units.
		_transform.localPosition += BulletSpeed * Time.deltaTime * (Target.transform.localPosition - _transform.localPosition ).normalized;		
	}
	void OnTriggerEnter(Collider col)
	{
		// Colliders other than the current target are ignored. Damage goes to each of Enemy,
		// BossInfo, BossAI_02 and BossAI_03 that the object carries, so an object with several of
		// them takes the hit once per component.
		if(col.gameObject == Character.TargetEnemy){
			if(col.gameObject.GetComponent<Enemy>() != null){
				Enemy tEnemy = col.gameObject.GetComponent<Enemy>();
					if(tEnemy != null)
						tEnemy.EnemyHit(fHelperDamage);
			}
			if(col.gameObject.GetComponent<BossInfo>() != null){
				BossInfo tBoss = col.gameObject.GetComponent<BossInfo>();
					if(tBoss != null)
						tBoss.BossHit(fHelperDamage);
			}
			if(col.gameObject.GetComponent<BossAI_02>() != null){
				BossAI_02 tBoss = col.gameObject.GetComponent<BossAI_02>();
					if(tBoss != null)
						tBoss.BossHit(fHelperDamage);
			}
			if(col.gameObject.GetComponent<BossAI_03>() != null){
				BossAI_03 tBoss = col.gameObject.GetComponent<BossAI_03>();
					if(tBoss != null)
						tBoss.BossHit(fHelperDamage);
			}

			CurrentEffect = (GameObject)Instantiate(HitEffect);
			CurrentEffect.transform.localPosition = col.gameObject.transform.localPosition;
			CurrentEffect.transform.LookAt(Helper.m_gHelper.transform);	
			Destroy(gameObject);						
		}	
	}
}
