// The seven character prefabs (lobby preview and play), with their inspector numbers from src/Data/Characters.json.
using System.Text.Json;
using UnityEngine;

public static partial class Scenes
{
	static JsonElement[] characterData;

	/// <summary>One entry per character slot, with CharSelect's and CharValueInfo's inspector fields.</summary>
	static JsonElement[] CharacterData()
	{
		if (characterData == null)
		{
			JsonElement all = Build.Data("Characters.json");
			characterData = new JsonElement[all.GetArrayLength()];
			for (int i = 0; i < characterData.Length; i++) characterData[i] = all[i];
		}
		return characterData;
	}

	static T[] Numbers<T>(JsonElement e, string name)
	{
		return JsonSerializer.Deserialize<T[]>(e.GetProperty(name).GetRawText());
	}

	/// <summary>g_Player[7]: Character + CharValueInfo + a model child with C_Animation, tagged PLAYER, with its combat wiring.</summary>
	static GameObject[] CharacterPrefabs()
	{
		JsonElement[] data = CharacterData();
		GameObject[] prefabs = new GameObject[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonElement d = data[i];
			GameObject p = Build.Prefab(d.GetProperty("CharacterName").GetString());
			p.tag = "PLAYER";
			CharValueInfo info = p.AddComponent<CharValueInfo>();
			JsonElement cd = d.GetProperty("charData");
			info.charData = new CharacterData();
			info.charData.Damage = Numbers<int>(cd, "Damage");
			info.charData.Hp = Numbers<int>(cd, "Hp");
			info.charData.Price = Numbers<int>(cd, "Price");
			info.charData.AttackSpeed = Numbers<float>(cd, "AttackSpeed");
			info.charData.AttackDistance = Numbers<float>(cd, "AttackDistance");
			info.C_Index = d.GetProperty("CharIndex").GetInt32();
			info.Level = 1;
			info.Name = p.name;
			Character c = p.AddComponent<Character>();
			GameObject model = Build.Obj("model", p);
			model.AddComponent<Animation>();
			model.AddComponent<C_Animation>();
			CharacterCombat(p, c, model, info.C_Index);
			prefabs[i] = p;
		}
		return prefabs;
	}

	/// <summary>Character's inspector wiring: a body collider, materials, the auto-attack missile, the charge attack
	/// (ChargeManager, ChargeType = character index 1-7, holding only its own kind's slots), the model's mesh and
	/// sheep, and the child "Berserker_Nomal". The generic pass gives the effect objects (inactive children).</summary>
	static void CharacterCombat(GameObject p, Character c, GameObject model, int index)
	{
		PlayBox(p, new Vector3(0.4f, 1f, 0.4f), false);
		c.mat_Player = new Material();
		c.mat_ChangeDummy = new Material();
		c.AniTest = new C_Animation[0];
		c.g_CharMesh = Build.Obj("mesh", model);
		c.g_SheepMesh = Build.Obj("sheep", model, false);
		Build.Obj("Berserker_Nomal", p);

		c.MissileEffect = Build.Prefab("Missile_" + p.name);
		PlayBox(c.MissileEffect, new Vector3(0.2f, 1f, 0.2f), true);
		c.MissileEffect.AddComponent<Missile>().BulletSpeed = 6f;

		c.FireMissile_Charge = Build.Prefab("Charge_" + p.name);
		ChargeManager charge = c.FireMissile_Charge.AddComponent<ChargeManager>();
		charge.ChargeType = index;
		GameObject[] none = new GameObject[0];
		if (index != 1) { charge.Knight01_Charge_Collider = none; charge.Knight01_Charge_Effect = none; }
		if (index != 2) { charge.Archer01_Charge_Collider = none; charge.Archer01_Charge_Effect = none; }
		if (index != 3) { charge.Wizard01_Charge_Collider = none; charge.Wizard01_Charge_Effect = none; }
		if (index != 4) { charge.Knight02_Charge_Collider = none; charge.Knight02_Charge_Effect = none; }
		if (index != 5) { charge.Archer02_Charge_Collider = none; charge.Archer02_Charge_Effect = none; }
		if (index != 6) { charge.Wizard02_Charge_Collider = none; charge.Wizard02_Charge_Effect = none; }
		if (index != 7) { charge.Knight03_Charge_Collider = none; charge.Knight03_Charge_Effect = none; }
		ChargeAreas(charge, index);
	}

	/// <summary>The kind's hit areas: one grid cell each, spiralling out from the character's cell, so the
	/// later slots that higher charge steps switch on reach farther. Each hides itself 0.3 s after it shows.</summary>
	static void ChargeAreas(ChargeManager charge, int index)
	{
		GameObject[][] all = { charge.Knight01_Charge_Collider, charge.Archer01_Charge_Collider, charge.Wizard01_Charge_Collider,
			charge.Knight02_Charge_Collider, charge.Archer02_Charge_Collider, charge.Wizard02_Charge_Collider, charge.Knight03_Charge_Collider };
		GameObject[] areas = all[index - 1];
		int x = 0, z = 0, dx = 0, dz = 1, run = 1, left = 1, turns = 0;
		for (int i = 0; i < areas.Length; i++)
		{
			areas[i] = Build.Obj("ChargeArea_" + i, charge.gameObject, false);
			areas[i].transform.localPosition = new Vector3(0.5f * x, 0f, 0.5f * z);
			PlayBox(areas[i], new Vector3(0.45f, 1f, 0.45f), true);
			areas[i].AddComponent<ChargeCollider>();
			areas[i].AddComponent<ActiveFalseTime>().Time = 0.3f;
			x += dx; z += dz;
			if (--left == 0)
			{
				int t = dx; dx = dz; dz = -t;
				if (++turns % 2 == 0) run++;
				left = run;
			}
		}
	}
}
