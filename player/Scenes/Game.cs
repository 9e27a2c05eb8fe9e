// Scene "Game": the normal stage. "GameManager" carries Game, LevelDesign, StageSetting and CashCharacterAbility
// (the wave tables are StageSetting's own defaults); the shared pieces come from Play.cs.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Game and LevelDesign get the same StageSetting and the same StageUpDirect, both made only
	/// once in this method.
	/// </summary>
	static void SetUpGame()
	{
		GameObject cam = Camera();
		GameObject mgr = Build.Obj("GameManager", null);
		Game game = mgr.AddComponent<Game>();
		LevelDesign level = mgr.AddComponent<LevelDesign>();
		StageSetting setting = mgr.AddComponent<StageSetting>();
		mgr.AddComponent<CashCharacterAbility>();
		PlayHelpers(mgr);

		// CharacterPrefabs builds a new set of prefabs on each call, while the numbers behind them
		// are read from the file only once.
		game.g_Player = CharacterPrefabs();
		PlayGrid(game.g_TileObject, game.EResPawn);
		PlayEnemies(game.oEnemy);
		PlayDangers(game.oDangerImage);
		PlayTraps(game.g_Trap);
		game.g_UiContinue = PlayHud();
		PlayPads(out game.g_OperationPad_LEFT, out game.g_OperationPad_RIGHT);
		game.g_UIResult = PlayResult(false);
		game.g_Tutorial = PlayTutorial("TutorialUI");
		game.g_PlayerHitFullImage = PlayFlash("PlayerHitFullImage");
		game.g_ScoreText = Build.Prefab("ScoreText");
		// The score text is given a one-second ActiveFalseTime, and its label starts empty.
		game.g_ScoreText.AddComponent<ActiveFalseTime>().Time = 1f;
		Build.Label("Label", game.g_ScoreText, string.Empty);

		// This single directing object goes to both Game and LevelDesign.
		StageUpDirect dir = PlayStageDirect();
		game._stageUpDir = dir;
		game._stageSetting = setting;
		game._mainCamera = cam.GetComponent<UnityEngine.Camera>();
		// Labels with a null parent are made as root objects of the scene.
		game.lbl_GameTimer = Build.Label("Label_Timer", null, string.Empty);
		game.lbl_GameScore = Build.Label("Label_Score", null, "0");
		game.lbl_StageCount = Build.Label("Label_StageCount", null, string.Empty);
		game.lbl_MonsterCnt = Build.Label("Label_MonsterCnt", null, string.Empty);
		game.lbl_EnemySpeed = Build.Label("Label_EnemySpeed", null, string.Empty);

		level._stageSetting = setting;
		level._stageUpDir = dir;
		// PlayMaps fills level.g_Map in place rather than returning a new array.
		PlayMaps(level.g_Map);
		level.lbl_StageLevel = Build.Label("Label_StageLevel", null, string.Empty);
		level.lbl_StageStep = Build.Label("Label_StageStep", null, string.Empty);
		level.lbl_RespawnTime = Build.Label("Label_RespawnTime", null, string.Empty);
	}
}
