using UnityEngine;

/// <summary>
/// Minion wave tables of boss mode. Summon n of a fight draws its groups from [3(n-1), 3n) of
/// _group01, and a fight has at most four summons, so twelve groups. MonsterIndex is
/// [boss-1, group, step, monster] and is built here, since the inspector cannot hold a
/// four-dimensional array. Game_Boss.EnemyMake spawns these ids as they are.
/// </summary>
public class StageSetting_Boss : MonoBehaviour
{
	// Only the first entry is read (StageLevel stays 1 in boss mode); it must be at least 2,
	// since a summon runs two groups.
	public int[] GroupSize = new int[5]{3,3,3,3,3};

	public StageGroup[] _group01 = StageSetting.MakeGroups(12, 1.5f, 1.2f, new int[5]{2,2,3,2,3});

	/// <summary>
	/// Minions per boss: three walkers and one ranged monster, the ranged one in the last slot.
	/// </summary>
	static int[,] BossMonster = new int[3,3]
	{
		{20, 21, 60},
		{23, 24, 61},
		{26, 27, 63}
	};

	public int[,,,] MonsterIndex = MakeMonsterIndex(12, BossMonster);

	static int[,,,] MakeMonsterIndex(int groupCount, int[,] bossMonster)
	{
		int bossCount = bossMonster.GetLength(0);
		int monsterMax = bossMonster.GetLength(1);
		int[,,,] monsterIndex = new int[bossCount, groupCount, 5, monsterMax];

		for(int boss = 0; boss < bossCount; boss++)
			for(int g = 0; g < groupCount; g++)
				for(int step = 0; step < 5; step++)
					for(int i = 0; i < monsterMax; i++)
						monsterIndex[boss, g, step, i] = bossMonster[boss, i];

		return monsterIndex;
	}
}
