/// <summary>
/// Achievement indexes passed to AchievementManager.AchievementComplete (1-based).
/// </summary>
public class Ach_ID
{
	// 보스전 1, 10, 100 회
	public const int ACH_BOSSGAME_1		= 22;
	public const int ACH_BOSSGAME_10	= 23;
	public const int ACH_BOSSGAME_100	= 24;
	// 첫번째 보스 처치 (두번째 26, 세번째 27)
	public const int ACH_BOSSGAME_HERO	= 25;
}
