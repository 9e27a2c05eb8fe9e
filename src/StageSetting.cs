using UnityEngine;

/// <summary>
/// Wave tables of the normal stage, one group array per stage level (levels 5 and above read
/// _group05). MonsterIndex is [level-1, group, step, monster] and is built here, since the
/// inspector cannot hold a four-dimensional array.
/// </summary>
public class StageSetting : MonoBehaviour
{
	// Every level has three groups.
	public int[] GroupSize = new int[5]{3,3,3,3,3};

	public StageGroup[] _group01 = MakeGroups(3, 4.0f, 1.0f, new int[5]{2,2,3,2,3});
	public StageGroup[] _group02 = MakeGroups(3, 3.5f, 1.1f, new int[5]{3,3,3,3,4});
	public StageGroup[] _group03 = MakeGroups(3, 3.5f, 1.2f, new int[5]{3,4,3,4,4});
	public StageGroup[] _group04 = MakeGroups(3, 3.0f, 1.35f, new int[5]{4,4,5,4,5});
	public StageGroup[] _group05 = MakeGroups(3, 3.0f, 1.5f, new int[5]{4,5,5,5,5});

	/// <summary>
	/// 10 walker, 55 ranged and 104 column caster are the placeholders that Game.EnemyMake swaps
	/// for a concrete id of the stage level (levels 5 and above keep them). The first monsters of
	/// a step are walkers; the later slots, reached as the counts grow, bring the others.
	/// </summary>
	static int[,] GroupMonster = new int[3,5]
	{
		{10, 10, 10, 55, 10},
		{10, 55, 10, 10, 104},
		{10, 10, 104, 55, 10}
	};

	public int[,,,] MonsterIndex = MakeMonsterIndex(5, GroupMonster);

	public static StageGroup[] MakeGroups(int groupCount, float respawnTime, float moveSpeed, int[] monsterCount)
	{
		StageGroup[] groups = new StageGroup[groupCount];

		for(int g = 0; g < groupCount; g++)
		{
			groups[g] = new StageGroup();

			for(int step = 0; step < 5; step++)
			{
				groups[g].ResponeTime[step]		= respawnTime;
				groups[g].MoveSpeed[step]		= moveSpeed;
				groups[g].MonsterCount[step]	= monsterCount[step];
			}
		}
		return groups;
	}

	static int[,,,] MakeMonsterIndex(int levelCount, int[,] groupMonster)
	{
		int groupCount = groupMonster.GetLength(0);
		int monsterMax = groupMonster.GetLength(1);
		int[,,,] monsterIndex = new int[levelCount, groupCount, 5, monsterMax];

		for(int level = 0; level < levelCount; level++)
			for(int g = 0; g < groupCount; g++)
				for(int step = 0; step < 5; step++)
					for(int i = 0; i < monsterMax; i++)
						monsterIndex[level, g, step, i] = groupMonster[g, i];

		return monsterIndex;
	}
}
