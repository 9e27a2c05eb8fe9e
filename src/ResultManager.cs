using UnityEngine;
using System.Collections;

/// <summary>
/// Result window of a run (ResultUI / Boss_ResultUI). Character starts SetResult_NOMAL or
/// SetResult_BOSS on itself once the window is made; they show the run, send it to the server
/// with GameResult and count the finished game; a normal run's score goes to the local top five.
/// </summary>
public class ResultManager : MonoBehaviour
{
	public UILabel lbl_GameTime;
	public UILabel lbl_Score;

	// 일반 모드
	public UILabel lbl_KillCount;
	public UILabel lbl_Gold;

	// 보스 모드
	public UILabel lbl_GetDamage;
	public UILabel lbl_SetDamage;
	public UILabel lbl_ContinueScore;
	public UILabel lbl_MonsterScore;
	public UILabel lbl_ItemScore;
	public UILabel lbl_ClearBonus;

	// 보스 점수
	const int CONTINUE_SCORE		= 200;
	const int CONTINUE_BONUS_MAX	= 1000;
	const int CONTINUE_BONUS_STEP	= 100;

	// Lets the window open before the numbers appear.
	float fShowDelay = 0.5f;

	public IEnumerator SetResult_NOMAL(string _totalGameTime, int _enemyKillCount, int _gold)
	{
		yield return new WaitForSeconds(fShowDelay);

		int iScore = Global.m_iGameScore;

		lbl_GameTime.text	= GameTimeText(_totalGameTime);
		lbl_KillCount.text	= Utility.SetComma(_enemyKillCount);
		lbl_Gold.text		= Utility.SetComma(_gold);
		lbl_Score.text		= Utility.SetComma(iScore);

		RankManager.SetNewRankScore(iScore);

		// GameID (0) was set by Game, and the game key by GameStart.
		SendGameResult(iScore, GameSeconds(_totalGameTime), _gold, 0);
	}

	/// <summary>
	/// F.P = P + h + m + i + sc (Character.cs): P = damage dealt - damage taken - play seconds
	/// (not below 0); h = 200 for each continue; m = the monster score Character computed;
	/// i = the item score Character computed; sc, on a clear only = clear bonus + 1000 - 100 for each continue
	/// (0 from 10 continues).
	/// </summary>
	public IEnumerator SetResult_BOSS(int _gameId, bool _lastBossClear, int _getDamage, int _setDamage, int _playSeconds, int _clearBonus, string _totalGameTime, int _itemScore, int _monsterScore)
	{
		yield return new WaitForSeconds(fShowDelay);

		int iPlayScore = _setDamage - _getDamage - _playSeconds;
		if(iPlayScore < 0)
		{
			iPlayScore = 0;
		}

		int iContinueScore	= Character.m_iContinueCount * CONTINUE_SCORE;

		int iClearScore = 0;
		if(_lastBossClear)
		{
			int iContinueBonus = CONTINUE_BONUS_MAX - Character.m_iContinueCount * CONTINUE_BONUS_STEP;
			if(iContinueBonus < 0)
			{
				iContinueBonus = 0;
			}
			iClearScore = _clearBonus + iContinueBonus;
		}

		int iScore = iPlayScore + iContinueScore + _monsterScore + _itemScore + iClearScore;

		lbl_GameTime.text		= GameTimeText(_totalGameTime);
		lbl_GetDamage.text		= Utility.SetComma(_getDamage);
		lbl_SetDamage.text		= Utility.SetComma(_setDamage);
		lbl_ContinueScore.text	= Utility.SetComma(iContinueScore);
		lbl_MonsterScore.text	= Utility.SetComma(_monsterScore);
		lbl_ItemScore.text		= Utility.SetComma(_itemScore);
		lbl_ClearBonus.text		= Utility.SetComma(iClearScore);
		lbl_Score.text			= Utility.SetComma(iScore);

		UserInfo.Instance.m_packet_GameResult.input_GameID = _gameId;

		int iWinFlag = 0;
		if(_lastBossClear)
		{
			iWinFlag = 1;
		}
		SendGameResult(iScore, _playSeconds, Global.Gold, iWinFlag);
	}

	void SendGameResult(int _score, int _gameSeconds, int _gold, int _winFlag)
	{
		packet_GameResult stPacket = UserInfo.Instance.m_packet_GameResult;

		stPacket.input_Score		= _score;
		stPacket.input_gametime		= _gameSeconds;
		stPacket.input_getGold		= _gold;
		stPacket.input_CharacterUID	= Global.m_iCurrentCharacterIndex;
		stPacket.input_winflag		= _winFlag;

		WebLink_Game.Instance.GameResult();

		// Counted once per finished game: the review prompt, the roulette's game spin (full at
		// 10) and the ad rolls read these.
		Global.GAME_PLAY_COUNT_CHECK++;
		if(Global.ROULETTE_GAMEPLAY_COUNT < 10)
		{
			Global.ROULETTE_GAMEPLAY_COUNT++;
		}
		Global.RESULT_COUNT++;
	}

	/// <summary>
	/// TotalGameTime is "MMSScc" (minutes, seconds, hundredths; the boss timer leaves the
	/// hundredths out when it cannot read them), shown as MM:SS:cc.
	/// </summary>
	string GameTimeText(string _totalGameTime)
	{
		string szTime = _totalGameTime.Substring(0, 2) + ":" + _totalGameTime.Substring(2, 2);
		if(_totalGameTime.Length > 4)
		{
			szTime += ":" + _totalGameTime.Substring(4);
		}
		return szTime;
	}

	/// <summary>
	/// Play time in whole seconds, from the minutes and seconds of TotalGameTime.
	/// </summary>
	int GameSeconds(string _totalGameTime)
	{
		return int.Parse(_totalGameTime.Substring(0, 2)) * 60 + int.Parse(_totalGameTime.Substring(2, 2));
	}
}
