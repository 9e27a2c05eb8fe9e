using UnityEngine;

/// <summary>
/// One wave group of a stage table: five steps, each with its respawn interval, walker speed and
/// monster count. Edited in the inspector as an element of StageSetting._group01.._group05 and
/// StageSetting_Boss._group01.
/// </summary>
[System.Serializable]
public class StageGroup
{
	public float[]	ResponeTime		= new float[5];
	public float[]	MoveSpeed		= new float[5];
	public int[]	MonsterCount	= new int[5];
}
