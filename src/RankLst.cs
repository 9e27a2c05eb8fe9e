using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One world-ranking panel (GameID 0 normal, 99/98/97 bosses). GetRankList rebuilds the rows and
/// the player's own rank from the last GetWorldRankingList reply; rows past the list are cleared.
/// </summary>
public class RankLst : MonoBehaviour
{
	public int GameID;

	public UILabel[] lbl_Rank		= new UILabel[10];
	public UILabel[] lbl_NickName	= new UILabel[10];
	public UILabel[] lbl_Score		= new UILabel[10];

	public UILabel lbl_MyRank;
	public UILabel lbl_MyNickName;
	public UILabel lbl_MyScore;

	public void GetRankList()
	{
		packet_GetWorldRankingList stPacket = UserInfo.Instance.m_packet_GetWorldRankingList;
		Dictionary<int, lst_WorldRank> lst = stPacket.GetLst();

		// The keys are the reply's order, 0..Count-1.
		for(int i = 0; i < lbl_Rank.Length; i++)
		{
			if(i < lst.Count)
			{
				lbl_Rank[i].text		= lst[i].Rank.ToString();
				lbl_NickName[i].text	= lst[i].NickName;
				lbl_Score[i].text		= Utility.SetComma(lst[i].Score);
			}
			else
			{
				lbl_Rank[i].text		= string.Empty;
				lbl_NickName[i].text	= string.Empty;
				lbl_Score[i].text		= string.Empty;
			}
		}

		lbl_MyRank.text		= stPacket.MyRank.ToString();
		lbl_MyNickName.text	= UserInfo.Instance.MY_NICKNAME;
		lbl_MyScore.text	= Utility.SetComma(stPacket.MyScore);
	}
}
