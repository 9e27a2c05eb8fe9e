// Boss-mode prefabs: the three bosses and their hazards (columns, whole/half attacks, drops, magic,
// fire columns, lethal attack, safe tiles), with their numbers from src/Data/Bosses.json.
using System;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	static JsonElement? bossNumbers;

	static JsonElement BossNumbers()
	{
		if (bossNumbers == null) bossNumbers = Build.Data("Bosses.json");
		return bossNumbers.Value;
	}

	/// <summary>Sets the inspector numbers that src/Data/Bosses.json holds for this prefab (by name):
	/// { "prefab": { "Component": { "field": number } } }, on the components in its tree.</summary>
	static GameObject Numbers(GameObject root)
	{
		JsonElement entry;
		if (!BossNumbers().TryGetProperty(root.name, out entry)) return root;
		foreach (JsonProperty comp in entry.EnumerateObject())
		{
			Type t = typeof(Global).Assembly.GetType(comp.Name);
			foreach (Component c in root.GetComponentsInChildren(t, true))
				foreach (JsonProperty f in comp.Value.EnumerateObject())
				{
					FieldInfo fi = t.GetField(f.Name);
					fi.SetValue(c, fi.FieldType == typeof(float) ? (object)f.Value.GetSingle() : f.Value.GetInt32());
				}
		}
		return root;
	}

	/// <summary>g_Boss[3]: BossInfo, BossAI_02, BossAI_03, each with BossData, a C_Animation model and a
	/// collider, tagged BOSS, standing above the grid and facing the player (-z).</summary>
	static GameObject[] BossPrefabs()
	{
		GameObject[] bosses = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Build.Prefab("Boss_0" + (i + 1));
			b.tag = "BOSS";
			b.transform.localPosition = new Vector3(-0.25f, 0f, 1.85f);
			b.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			PlayBox(b, new Vector3(1.6f, 1f, 0.6f), true);
			b.AddComponent<BossData>();
			GameObject model = Build.Obj("model", b);
			model.AddComponent<Animation>();
			model.AddComponent<C_Animation>();
			bosses[i] = b;
		}

		BossInfo b1 = bosses[0].AddComponent<BossInfo>();
		b1.FireMissile_Column = BossColumn("Boss_01_Column");
		b1.g_WholeObject = WholeAttack("Boss_01_WholeAttack", 6);
		b1.g_ShieldEffect = Shield("Boss_01_Shield");
		b1.g_DropObject = Drop("Boss_01_Drop", 2, Explosion("Boss_01_Explosion", Vector3.zero, 0.4f));

		BossAI_02 b2 = bosses[1].AddComponent<BossAI_02>();
		b2.FireMissile_Column = BossColumn("Boss_02_Column");
		b2.g_HalfObject = WholeAttack("Boss_02_HalfAttack", 3);
		// A drop covers two columns and two rows from its point (x, x+0.5; z, z-0.5).
		b2.g_DropObject = Drop("Boss_02_Drop", 3, Explosion("Boss_02_Explosion", new Vector3(0.25f, 0f, -0.25f), 0.9f));

		BossAI_03 b3 = bosses[2].AddComponent<BossAI_03>();
		// Fire columns: right attack (grid columns 1-3) at 0, left attack (6-8) placed at x 2.5, centre (4-5) at 0.
		b3.FireMissile_Column_01 = Skill("Boss_03_Fire_Right", new Vector3(-1.5f, 0f, -0.25f), new Vector3(1.4f, 1f, 2.9f));
		b3.FireMissile_Column_02 = Skill("Boss_03_Fire_Left", new Vector3(-1.5f, 0f, -0.25f), new Vector3(1.4f, 1f, 2.9f));
		b3.FireMissile_Column_03 = Skill("Boss_03_Fire_Center", new Vector3(-0.25f, 0f, -0.25f), new Vector3(0.9f, 1f, 2.9f));
		b3.g_LethalObject = Skill("Boss_03_Lethal", new Vector3(-0.25f, 0f, -0.25f), new Vector3(3.9f, 1f, 2.9f));
		b3.g_ShieldEffect = Shield("Boss_03_Shield");
		b3.g_DropObject = Magic("Boss_03_Magic");

		foreach (GameObject b in bosses) Numbers(b);
		return bosses;
	}

	/// <summary>One column of a column attack: rises from below the tile, hurts the player it touches.</summary>
	static GameObject ColumnPiece(string name, GameObject parent, Vector3 pos, float height)
	{
		GameObject c = Build.Obj(name, parent, false);
		c.transform.localPosition = pos;
		PlayBox(c, new Vector3(0.4f, height, 0.4f), true);
		c.AddComponent<ColumnMissile>();
		return c;
	}

	/// <summary>A ColumnManager with eight columns along its local -x, which the caster's facing + 90° turns down
	/// the grid line from the caster inward; they rise from y -1, hit once, and sink.</summary>
	static ColumnManager ColumnLine(string name, float upTime, float height)
	{
		GameObject p = Build.Prefab(name);
		ColumnManager cm = p.AddComponent<ColumnManager>();
		cm.Start_GapTime = 0.05f;
		cm.Start_UpTime = upTime;
		cm.End_BurrowDelay = 0.5f;
		cm.End_BurrowTime = 4f;
		for (int i = 0; i < 8; i++)
			cm.g_ColumnObject[i] = ColumnPiece("Column_" + i, p, new Vector3(-0.5f * (i + 1), -1f, 0f), height);
		return cm;
	}

	/// <summary>BossInfo/BossAI_02 FireMissile_Column: a column line with a warning marker while it waits.</summary>
	static GameObject BossColumn(string name)
	{
		ColumnManager cm = ColumnLine(name, 10f, 0.8f);
		cm._activeFalseTime = Build.Add<ActiveFalseTime>("Danger", cm.gameObject);
		return cm.gameObject;
	}

	/// <summary>g_WholeObject / g_HalfObject: WholeAttack over rows of eight ColumnMissile columns, placed at
	/// the grid's top-left corner (x -2, z 1.5); row i covers grid row z = 1 - 0.5 i.</summary>
	static GameObject WholeAttack(string name, int rows)
	{
		GameObject p = Build.Prefab(name);
		WholeAttack wa = p.AddComponent<WholeAttack>();
		wa.g_ColumnObject = new GameObject[rows];
		for (int r = 0; r < rows; r++)
		{
			GameObject row = Build.Obj("Row_" + r, p, false);
			row.transform.localPosition = new Vector3(0f, 0f, -0.5f * (r + 1));
			for (int c = 0; c < 8; c++)
				ColumnPiece("Column_" + c, row, new Vector3(0.5f * c, -1f, 0f), 0.8f).SetActive(true);
			wa.g_ColumnObject[r] = row;
		}
		return p;
	}

	/// <summary>A safe tile of the deadly attack: standing on it absorbs the next hit (IN_Unbeatable).</summary>
	static GameObject Shield(string name)
	{
		GameObject p = Build.Prefab(name);
		PlayBox(p, new Vector3(0.4f, 1f, 0.4f), true);
		p.AddComponent<IN_Unbeatable>();
		p.AddComponent<ActiveFalseTime>().Time = 8f;
		return p;
	}

	/// <summary>Hurting area: a Trap on its own trigger collider.</summary>
	static Trap TrapArea(GameObject go, Vector3 center, Vector3 size)
	{
		PlayBox(go, size, true).center = center;
		return go.AddComponent<Trap>();
	}

	/// <summary>g_Drop_Explosion: its child "Collder" (switched on by Boss_DropObject) hurts the player.</summary>
	static GameObject Explosion(string name, Vector3 center, float size)
	{
		GameObject p = Build.Prefab(name);
		p.AddComponent<ActiveFalseTime>().Time = 1f;
		TrapArea(Build.Obj("Collder", p, false), center, new Vector3(size, 1f, size));
		return Numbers(p);
	}

	/// <summary>g_DropObject of bosses 1 and 2: Boss_DropObject with its warnings and falling stone.</summary>
	static GameObject Drop(string name, int lineCount, GameObject explosion)
	{
		GameObject p = Build.Prefab(name);
		Boss_DropObject d = p.AddComponent<Boss_DropObject>();
		d.LineCount = lineCount;
		d.g_DropObject = Build.Obj("DropStone", p, false);
		d.g_Drop_Explosion = explosion;
		d.g_DropObject_02_Notice = Build.Obj("Notice_02", p, false);
		d.g_DropObject_02_Notice.AddComponent<ActiveFalseTime>().Time = 1f;
		d.g_DropObject_03_Notice = Build.Obj("Notice_03", p, false);
		d.g_DropObject_03_Notice.AddComponent<ActiveFalseTime>().Time = 1f;
		return p;
	}

	/// <summary>Boss 3's fire columns and lethal attack: Boss_SkillManager with a warning, then the fire
	/// (a Trap over the given area) for one second.</summary>
	static GameObject Skill(string name, Vector3 center, Vector3 size)
	{
		GameObject p = Build.Prefab(name);
		Boss_SkillManager sm = p.AddComponent<Boss_SkillManager>();
		sm._activeTime = Build.Add<ActiveFalseTime>("Notice", p);
		sm.g_SkillEffect_01 = Build.Obj("Fire", p, false);
		sm.g_SkillEffect_01.AddComponent<ActiveFalseTime>().Time = 1f;
		sm._trap = TrapArea(sm.g_SkillEffect_01, center, size);
		return Numbers(p);
	}

	/// <summary>Boss 3's g_DropObject: BossMagic, a warning on the tile, then the magic (a Trap on the tile).</summary>
	static GameObject Magic(string name)
	{
		GameObject p = Build.Prefab(name);
		BossMagic m = p.AddComponent<BossMagic>();
		m.g_NoticeObject = Build.Obj("Notice", p);
		m._activeTime = m.g_NoticeObject.AddComponent<ActiveFalseTime>();
		m.g_MagicObject = Build.Obj("Magic", p, false);
		m.g_MagicObject.AddComponent<ActiveFalseTime>().Time = 1f;
		TrapArea(m.g_MagicObject, Vector3.zero, new Vector3(0.4f, 1f, 0.4f));
		return Numbers(p);
	}
}
