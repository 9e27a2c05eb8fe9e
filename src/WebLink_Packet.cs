/*
 * Data holders for the server calls, each deriving from packet_base so that it has success and
 * error strings. Fields prefixed input_ are filled by the caller before a request, and the other
 * fields are filled from the parsed JSON reply. The packets that carry lists keep their rows in a
 * private dictionary keyed by insertion order.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

#region base
public class packet_base
{
	/// <summary>
	/// WebLink_Store treats "yes" as success; any other value is parsed with int.Parse as a numeric
	/// code for PopupManager.
	/// </summary>
	public string success = string.Empty;
	public string error = string.Empty;
}
#endregion
#region LoginChk
public class packet_LoginChk : packet_base
{
	public string input_GoogleID = string.Empty;
	public string input_UUID = string.Empty;
	public string input_tk = string.Empty;

	//리턴 컬럼
	public string m_loginkey = string.Empty;
	public string m_usercode = string.Empty;
	public string m_nickname = string.Empty;
	public int m_iReviewChk = 0;

	//광고보상정보
	public int m_iUnityAdsRandNum = 0;
	public int m_iUnityAdsRemainDailyCnt = 0;
	public int m_iAdColonyRandNum = 0;
	public int m_iAdColonyRemainDailyCnt = 0;
	public int m_iVungleRandNum = 0;
	public int m_iVungleRemainDailyCnt = 0;
}
#endregion
#region GameResult
public class packet_GameResult : packet_base
{
	public int input_GameID;
	public string input_gamekey;
	public int input_Score;
	public int input_gametime;
	public string input_useitemcode;
	public int input_CharacterUID;
	public int input_winflag;
	public int input_getGold;

	public int IsRank = 0;
}
#endregion
#region CommonInfo
public class packet_CommonInfo : packet_base
{
	/// <summary>
	/// CommonInfo writes these from bossranking entries with GameID 99, 98 and 97 in that order and
	/// ignores other IDs. An ID that is missing from the reply leaves its earlier value, because
	/// the packet instance is reused and not reset.
	/// </summary>
	public int BossScore_01 = 0;
	public int BossScore_02 = 0;
	public int BossScore_03 = 0;
	public int PayGold = 0;
	public int PayCube = 0;
}
#endregion
#region WorldRanking
public class lst_WorldRank
{
	public int Rank = 0;
	public int UserCode = 0;
	public string NickName;
	public int Score = 0;
	public int GameTime = 0;
	public int CharacterUID = 0;
}

public class packet_GetWorldRankingList : packet_base
{
	public int input_GameID;
	public int input_CharacterUID;
	
	public int TotalCount = 0;
	private Dictionary<int , lst_WorldRank> m_List = new Dictionary<int, lst_WorldRank>();
	public int IsRank = 0;

	public int MyRank = 0;
	public string MyNickName;
	public int MyScore = 0;
	public int MyGameTime = 0;
	public int MyCharacterUID = 0;
	
	
	/// <summary>
	/// Returns the live dictionary rather than a copy, so callers see later Add_Lst and Clear_Lst
	/// changes.
	/// </summary>
	public Dictionary<int , lst_WorldRank> GetLst()
	{
		return m_List;
	}
	
	public void Clear_Lst()
	{
		m_List.Clear();
	}
	
	/// <summary>
	/// The key is the current Count, so the keys run 0, 1, 2 in insertion order. If an entry is
	/// removed through GetLst, the next Count can match a key that still exists, and Dictionary.Add
	/// then throws ArgumentException.
	/// </summary>
	public void Add_Lst( lst_WorldRank stData )
	{
		m_List.Add( m_List.Count , stData );
	}
}
#endregion
#region RegNickName
public class packet_RegNickName : packet_base
{
	public string input_NickName = string.Empty;
}
#endregion
#region InApp
public class packet_InApp : packet_base
{
	/// <summary>
	/// InApp appends these values unchanged as MarketID, NSD and OrderID in the form data.
	/// </summary>
	public string input_MarketID;
	public string input_NSD;
	public string input_OrderID;
}
#endregion
#region GetCharacterList
public class lst_CharacterList
{
	public int characteruid = 0;
	public int characterlv = 0;
	public int isequiped = 0;
}

public class packet_GetCharacterList: packet_base
{
	public int TotalCount = 0;
	/// <summary>
	/// Has a fixed size of four, so only indexes 0 to 3 are valid.
	/// </summary>
	public bool[] bHaveCharacterChk = new bool[4];	

	private Dictionary<int , lst_CharacterList> m_List = new Dictionary<int, lst_CharacterList>();
	
	public Dictionary<int , lst_CharacterList> GetLst()
	{
		return m_List;
	}
	
	public void Clear_Lst()
	{
		m_List.Clear();
	}
	
	public void Add_Lst( lst_CharacterList stData )
	{
		m_List.Add( m_List.Count , stData );
	}
}
#endregion
#region StorePurchase
public class packet_StorePurchase : packet_base
{
	/// <summary>
	/// When a purchase fails and this equals UserInfo.STORE_ID_CONTINUE, popup 13 is shown instead
	/// of the server's error code.
	/// </summary>
	public int input_StoreID = 0;
}
#endregion
#region StorePurchaseMulti
public class packet_StorePurchaseMulti : packet_base
{
	/// <summary>
	/// StorePurchaseMulti sends this unchanged after "StoreIDList=", so the caller must supply it
	/// already formatted.
	/// </summary>
	public string input_StoreIDList;
}
#endregion
#region EquipedCharacter
public class packet_EquipedCharacter : packet_base
{
	public int input_CharacterUID = 0;
}
#endregion
#region CharacterLevelUp
public class packet_CharacterLevelUp : packet_base
{
	public int input_CharacterUID = 0;
	public int resultlv = 0;
}
#endregion
#region GameStart
public class packet_GameStart : packet_base
{
	public int input_CharacterUID = 0;
	public string gamekey;
}
#endregion
#region ReviewReward
public class packet_ReviewReward : packet_base
{

}
#endregion
#region ChkBossStep
public class packet_ChkBossStep : packet_base
{
	public int ClearStep = 0;
}
#endregion
#region chkserver
public class packet_chkserver : packet_base
{
	public string msg_01 = string.Empty;
	public string msg_02 = string.Empty;
	public string msg_03 = string.Empty;
	public string msg_04 = string.Empty;
}
#endregion
#region PushToken
public class packet_PushToken : packet_base
{
	public int isPushOn;
}
#endregion
#region CheckRewardGift
public class packet_CheckRewardGift : packet_base
{
	public int AvailLogin = 0;
	public int AvailGame = 0;
	public int AvailBigpot = 0;
	public int BigpotCnt = 0;
}
#endregion
#region RewardGift
public class packet_RewardGift : packet_base
{
	public int input_RewardType = 0;
	public int RewardID = 0;
	public int RewardValue = 0;
	public int RewardIndex = 0;
}
#endregion
#region RewardUnityAds
public class packet_RewardUnityAds : packet_base
{
	public int input_ResultType = 0;
	public int input_RewardType = 0;
	public int RewardID = 0;
	public int RewardValue = 0;
	public int RemainDailyCnt = 0;
}
#endregion
#region RewardAdColony
public class packet_RewardAdColony : packet_base
{
	public int input_ResultType = 0;
	public int input_RewardType = 0;
	public int RewardID = 0;
	public int RewardValue = 0;
	public int RemainDailyCnt = 0;
}
#endregion
#region RewardVungle
public class packet_RewardVungle : packet_base
{
	public int input_ResultType = 0;
	public int input_RewardType = 0;
	public int RewardID = 0;
	public int RewardValue = 0;
	public int RemainDailyCnt = 0;
}
#endregion
