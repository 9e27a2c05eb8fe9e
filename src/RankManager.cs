using UnityEngine;

/// <summary>
/// Local top five, on the persistent "RankManager" object whose child "RankUI" is the rank window.
/// Names and scores are kept in PlayerPrefs RankName01..05 / Score01..05; RankRegister writes the
/// name of the slot marked in m_iNewRankNum and then refreshes the labels.
/// </summary>
public class RankManager : MonoBehaviour
{
	public static int m_iNewRankNum = 0;

	public UILabel[] lbl_RankName	= new UILabel[5];
	public UILabel[] lbl_RankScore	= new UILabel[5];

	private string[] szScore	= new string[5]{"Score01","Score02","Score03","Score04","Score05"};
	private string[] szRankName	= new string[5]{"RankName01","RankName02","RankName03","RankName04","RankName05"};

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
}
