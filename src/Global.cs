using UnityEngine;

/// <summary>
/// Game-wide state, sizes and balance tables shared by every scene. The settings and the counts
/// kept over many games are PlayerPrefs under their own names, so that they reach the next start.
/// </summary>
public static class Global
{
	public const int MaxCharacterCount		= 7;
	public const int MaxCashCharacterCount	= 4;
	public const int MaxItemCount			= 7;
	public const int m_iMaxBossCount		= 3;
	public const int CharacterMaxLevel		= 20;

	// 맵 타일 좌표 (8 x 6), Character 의 MapPosX / MapPosZ 와 같다.
	public static float[] m_fMapPosX = { -2.0f, -1.5f, -1.0f, -0.5f, 0.0f, 0.5f, 1.0f, 1.5f };
	public static float[] m_fMapPosZ = { 1.0f, 0.5f, 0.0f, -0.5f, -1.0f, -1.5f };

	// 스테이지 진행
	public static int StageLevel		= 1;
	public static int ViewStageLevel	= 1;
	public static int StageStep			= 0;
	public static int StageIndex		= 0;
	public static int GroupIndex		= 0;
	public static int GroupStep			= 0;

	// 게임 결과
	public static int m_iGameScore		= 0;
	public static int EnemyKillCount	= 0;
	public static int Gold				= 0;
	public static string TotalGameTime	= "000000";

	// 캐릭터
	public static GameObject m_gCurrentCharacter;
	public static int m_iCurrentCharacterIndex	= 1;
	public static int PLAYER_EQUIP_INDEX		= 1;
	public static int ENABLE_CHARACTER_COUNT
	{
		get { return PlayerPrefs.GetInt("ENABLE_CHARACTER_COUNT", 1); }
		set { PlayerPrefs.SetInt("ENABLE_CHARACTER_COUNT", value); }
	}
	public static bool[] m_bCashCharacterAbility = new bool[MaxCashCharacterCount];

	// 옵션 (0 : on, 1 : off)
	public static int BGMSOUND
	{
		get { return PlayerPrefs.GetInt("BGMSOUND", 0); }
		set { PlayerPrefs.SetInt("BGMSOUND", value); }
	}
	public static int EFFSOUND
	{
		get { return PlayerPrefs.GetInt("EFFSOUND", 0); }
		set { PlayerPrefs.SetInt("EFFSOUND", value); }
	}
	public static int TUTORIAL
	{
		get { return PlayerPrefs.GetInt("TUTORIAL", 0); }
		set { PlayerPrefs.SetInt("TUTORIAL", value); }
	}
	public static int TUTORIAL_BOSS
	{
		get { return PlayerPrefs.GetInt("TUTORIAL_BOSS", 0); }
		set { PlayerPrefs.SetInt("TUTORIAL_BOSS", value); }
	}
	// 1 : swipe, 2 : pad left, 3 : pad right. 0 means not chosen yet.
	public static int OPERATION_TYPE_INDEX
	{
		get { return PlayerPrefs.GetInt("OPERATION_TYPE_INDEX", 0); }
		set { PlayerPrefs.SetInt("OPERATION_TYPE_INDEX", value); }
	}
	// Drag thresholds in pixels with the sensitivity knob at 0 (50%); the knob moves X by x/3 and Y by x/4.
	public static int CONTROLVALUE_POSX
	{
		get { return PlayerPrefs.GetInt("CONTROLVALUE_POSX", 0); }
		set { PlayerPrefs.SetInt("CONTROLVALUE_POSX", value); }
	}
	public static int CONTROLVALUE_X
	{
		get { return PlayerPrefs.GetInt("CONTROLVALUE_X", 60); }
		set { PlayerPrefs.SetInt("CONTROLVALUE_X", value); }
	}
	public static int CONTROLVALUE_Y
	{
		get { return PlayerPrefs.GetInt("CONTROLVALUE_Y", 45); }
		set { PlayerPrefs.SetInt("CONTROLVALUE_Y", value); }
	}

	// 카운트 (업적, 리뷰, 룰렛, 광고)
	public static int CHARGING_COUNT
	{
		get { return PlayerPrefs.GetInt("CHARGING_COUNT", 0); }
		set { PlayerPrefs.SetInt("CHARGING_COUNT", value); }
	}
	public static int ITEM_USE_COUNT
	{
		get { return PlayerPrefs.GetInt("ITEM_USE_COUNT", 0); }
		set { PlayerPrefs.SetInt("ITEM_USE_COUNT", value); }
	}
	public static int BOSSGAME_PLAY_COUNT
	{
		get { return PlayerPrefs.GetInt("BOSSGAME_PLAY_COUNT", 0); }
		set { PlayerPrefs.SetInt("BOSSGAME_PLAY_COUNT", value); }
	}
	public static int GAME_PLAY_COUNT_CHECK
	{
		get { return PlayerPrefs.GetInt("GAME_PLAY_COUNT_CHECK", 0); }
		set { PlayerPrefs.SetInt("GAME_PLAY_COUNT_CHECK", value); }
	}
	public static int ROULETTE_GAMEPLAY_COUNT
	{
		get { return PlayerPrefs.GetInt("ROULETTE_GAMEPLAY_COUNT", 0); }
		set { PlayerPrefs.SetInt("ROULETTE_GAMEPLAY_COUNT", value); }
	}
	public static int RESULT_COUNT
	{
		get { return PlayerPrefs.GetInt("RESULT_COUNT", 0); }
		set { PlayerPrefs.SetInt("RESULT_COUNT", value); }
	}
	public static int m_iREVIEWCOUNT			= 3;

	// 확률 (%)
	public static int m_fGoldGoblinProbability		= 5;
	public static int m_iDisguiseMakeProbability	= 10;
	public static int m_fTrapInvokeProbability_01	= 10;
	public static int m_fTrapInvokeProbability_02	= 20;
	public static int m_fTrapInvokeProbability_03	= 30;

	// 변신(양) 지속 시간 (초)
	public static int m_iDisguiseTime = 3;

	// 점수
	public static int m_iHP_ITEM_INCREASE_SCORE = 100;
	// Indexed by ViewStageLevel - 1 without a clamp; from stage 10 on every kill scores 100.
	public static int[] m_iDefault_MonsterKillScore =
	{
		10,	20,	30,	40,	50,	60,	70,	80,	90,	100,
		100,	100,	100,	100,	100,	100,	100,	100,	100,	100,
		100,	100,	100,	100,	100,	100,	100,	100,	100,	100,
		100,	100,	100,	100,	100,	100,	100,	100,	100,	100,
		100,	100,	100,	100,	100,	100,	100,	100,	100,	100
	};
	public static int[] m_iDefault_StageClearScore =
	{
		1000,	2000,	3000,	4000,	5000,	6000,	7000,	8000,	9000,	10000
	};

	/// <summary>
	/// True with a chance of _percent in 100: 0 or less never, 100 or more always.
	/// </summary>
	public static bool bProbability(int _percent)
	{
		return Random.Range(0, 100) < _percent;
	}
}
