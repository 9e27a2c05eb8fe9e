using UnityEngine;

/// <summary>
/// Local top five, on the persistent "RankManager" object whose child "RankUI" is the rank window.
/// Names and scores are kept in PlayerPrefs RankName01..05 / Score01..05; SetNewRankScore places a
/// finished normal run's score and marks its slot in m_iNewRankNum, the lobby opens the name input
/// (m_bNewRank), and RankRegister writes the name of that slot and then refreshes the labels.
/// </summary>
public class RankManager : MonoBehaviour
{
	public static int m_iNewRankNum = 0;
	public static bool m_bNewRank = false;

	public UILabel[] lbl_RankName	= new UILabel[5];
	public UILabel[] lbl_RankScore	= new UILabel[5];

	private static string[] szScore		= new string[5]{"Score01","Score02","Score03","Score04","Score05"};
	private static string[] szRankName	= new string[5]{"RankName01","RankName02","RankName03","RankName04","RankName05"};

	void Start()
	{
		RankLabelSetting();
	}

	public void RankLabelSetting()
	{
		for(int i = 0; i < 5; i++)
		{
			lbl_RankName[i].text	= PlayerPrefs.GetString(szRankName[i]);
			lbl_RankScore[i].text	= Utility.SetComma(PlayerPrefs.GetInt(szScore[i]));
		}
	}

	/// <summary>
	/// Places the score in order (below equal scores), moving the lower entries and their names
	/// down one; a score that does not enter the five changes nothing.
	/// </summary>
	public static void SetNewRankScore(int _score)
	{
		for(int i = 0; i < 5; i++)
		{
			if(_score > PlayerPrefs.GetInt(szScore[i]))
			{
				for(int j = 4; j > i; j--)
				{
					PlayerPrefs.SetInt(szScore[j], PlayerPrefs.GetInt(szScore[j - 1]));
					PlayerPrefs.SetString(szRankName[j], PlayerPrefs.GetString(szRankName[j - 1]));
				}
				PlayerPrefs.SetInt(szScore[i], _score);
				PlayerPrefs.SetString(szRankName[i], string.Empty);
				m_iNewRankNum = i;
				m_bNewRank = true;
				return;
			}
		}
	}
}
