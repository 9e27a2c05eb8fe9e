// The seven character prefabs (lobby preview and play), with their inspector numbers from src/Data/Characters.json.
using System;
using System.IO;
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
			string path = Path.Combine(AppContext.BaseDirectory, "Data", "Characters.json");
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				JsonElement[] all = new JsonElement[doc.RootElement.GetArrayLength()];
				for (int i = 0; i < all.Length; i++) all[i] = doc.RootElement[i].Clone();
				characterData = all;
			}
		}
		return characterData;
	}

	static T[] Numbers<T>(JsonElement e, string name)
	{
		return JsonSerializer.Deserialize<T[]>(e.GetProperty(name).GetRawText());
	}

	/// <summary>g_Player[7]: Character + CharValueInfo + a model child with C_Animation, tagged PLAYER.</summary>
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
			p.AddComponent<Character>();
			GameObject model = Build.Obj("model", p);
			model.AddComponent<Animation>();
			model.AddComponent<C_Animation>();
			prefabs[i] = p;
		}
		return prefabs;
	}
}
