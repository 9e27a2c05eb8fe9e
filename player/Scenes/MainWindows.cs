// The lobby's windows and prefabs: shop, options, roulette, free gold, tutorials, review, ranking.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The persistent "RankManager" with its "RankUI" child (local top five and world ranking); built in Intro.</summary>
	static GameObject RankManagerObject(out GameObject rankUi)
	{
		GameObject rm = Build.Obj("RankManager", null);
		rm.AddComponent<RankManager>();
		rankUi = Build.Obj("RankUI", rm, false);
		return rm;
	}

	/// <summary>"ShopManager" with its inactive "ShopUI" child (tabs, panels, buy buttons 101-104, 201-204, 301-304).</summary>
	static GameObject ShopWindow()
	{
		GameObject shop = Build.Obj("ShopManager", null);
		Build.Obj("ShopUI", shop, false);
		return shop;
	}

	/// <summary>Prefab "OptionUI" (ButtonManager 3 instantiates it).</summary>
	static GameObject OptionPrefab()
	{
		return Build.Prefab("OptionUI");
	}

	/// <summary>Prefab "RouletteUI" (ButtonManager 4).</summary>
	static GameObject RoulettePrefab()
	{
		return Build.Prefab("RouletteUI");
	}

	/// <summary>Inactive window "FreeUI" (ButtonManager 99 opens it; 100 shows an ad).</summary>
	static GameObject FreeWindow()
	{
		return Build.Obj("FreeUI", null, false);
	}

	/// <summary>Prefabs "TutorialUI" / "Tutorial_BossUI".</summary>
	static GameObject TutorialPrefab(string name)
	{
		return Build.Prefab(name);
	}

	/// <summary>"OptionControlUI" with its inactive "Camera_Operation" child (ButtonManager 45/46).</summary>
	static GameObject OptionControlUI()
	{
		GameObject ui = Build.Obj("OptionControlUI", null);
		Build.Obj("Camera_Operation", ui, false);
		return ui;
	}
}
