using UnityEngine;
using System.Collections;

/// <summary>
/// Attack over the whole field (BossInfo's deadly attack, BossAI_02's half attacks). Its children
/// are rows of ColumnMissile columns; like ColumnManager it raises the rows after
/// fColumnDelayAttack, then sets m_bBurrowFlag so the columns sink. The spawner sets
/// fColumnDelayAttack and Damage right after Instantiate, so the attack starts in Start.
/// </summary>
public class WholeAttack : MonoBehaviour
{
	public GameObject[] g_ColumnObject = new GameObject[6];

	public float Start_GapTime		= 0.05f;

	public float Start_UpTime		= 10.0f;

	public float End_BurrowDelay	= 0.5f;

	public float End_BurrowTime		= 4.0f;

	public bool m_bBurrowFlag;

	public float fColumnDelayAttack;

	public int Damage;

	/// <summary>
	/// The boss that is fighting made the attack.
	/// </summary>
	public GameObject GetMaster
	{
		get
		{
			return Game_Boss.m_gCurrentBoss;
		}
	}

	void Start()
	{
		m_bBurrowFlag = false;

		StartCoroutine(Whole_TimeLag_Attack());
	}

	IEnumerator Whole_TimeLag_Attack()
	{
		yield return new WaitForSeconds(fColumnDelayAttack);

		ColumnMissile.bHitFlag = false;
		for(int i = 0; i < g_ColumnObject.Length; i++)
		{
			g_ColumnObject[i].SetActive(true);
			yield return new WaitForSeconds(Start_GapTime);
		}
		yield return new WaitForSeconds(End_BurrowDelay);
		m_bBurrowFlag = true;
	}

	/// <summary>
	/// Called by every column that reaches the bottom; the first call hides the whole attack.
	/// </summary>
	public void BurrowComplete()
	{
		gameObject.SetActive(false);
	}
}
