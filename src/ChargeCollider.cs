using UnityEngine;

/// <summary>
/// One hit area of a charge attack; ChargeManager switches these on in waves. An enemy or boss
/// inside it takes the character's damage times the multiplier of the charge step.
/// </summary>
public class ChargeCollider : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag != "ENEMY" && col.gameObject.tag != "BOSS")
		{
			return;
		}

		int damage = (int)(Global.m_gCurrentCharacter.GetComponent<Character>().m_iCurrentDamage * GetStepDamage());

		if(col.gameObject.GetComponent<Enemy>() != null)
		{
			col.gameObject.GetComponent<Enemy>().EnemyHit(damage);
		}
		if(col.gameObject.GetComponent<BossInfo>() != null)
		{
			col.gameObject.GetComponent<BossInfo>().BossHit(damage);
		}
		if(col.gameObject.GetComponent<BossAI_02>() != null)
		{
			col.gameObject.GetComponent<BossAI_02>().BossHit(damage);
		}
		if(col.gameObject.GetComponent<BossAI_03>() != null)
		{
			col.gameObject.GetComponent<BossAI_03>().BossHit(damage);
		}
	}

	float GetStepDamage()
	{
		switch(Character.CurrentChargeStep)
		{
		case 1:
			return ChargeManager.CHARGING_FIRSTSTEP_DAMAGE;
		case 2:
			return ChargeManager.CHARGING_SECONDSTEP_DAMAGE;
		default:
			return ChargeManager.CHARGING_THIRDSTEP_DAMAGE;
		}
	}
}
