using UnityEngine;

/// <summary>
/// Starting HP and damage of a boss, on the boss prefab beside BossInfo/BossAI_02/BossAI_03,
/// which read them once in Awake. The defaults are the first boss's; the later bosses' prefabs
/// set their own.
/// </summary>
public class BossData : MonoBehaviour
{
	public int Hp		= 3000;
	public int Damage	= 50;
}
