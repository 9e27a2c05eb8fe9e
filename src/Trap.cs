using UnityEngine;

/// <summary>
/// Hurts the player who touches it, once per trap. Sits on the trap's collider object; the
/// boss's fire columns set Damage through Boss_SkillManager._trap.
/// </summary>
public class Trap : MonoBehaviour
{
	public int Damage;

	bool bHitFlag;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "PLAYER" && !bHitFlag)
		{
			bHitFlag = true;
			Character _character = col.gameObject.GetComponent<Character>();
			_character.PlayerHit(Damage);
		}
	}
}
