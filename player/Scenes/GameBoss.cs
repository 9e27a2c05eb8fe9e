// Scene "Game_Boss": boss mode.
using UnityEngine;

public static partial class Scenes
{
	static void SetUpGameBoss()
	{
		Camera();
	}

	/// <summary>Prefab "BossModeSelectUI" (ButtonManager 60 instantiates it in the lobby).</summary>
	static GameObject BossSelectPrefab()
	{
		return Build.Prefab("BossModeSelectUI");
	}
}
