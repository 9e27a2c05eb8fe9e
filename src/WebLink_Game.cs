/*
 * Sends the game's play, ranking, character and reward requests to the server as blocking form
 * POSTs and writes the parsed JSON replies into packet objects held by UserInfo.Instance. Each
 * public request method reads its inputs from its packet and builds form data from UserInfo's
 * login, OS, version and language parameters. It then calls RequestPost, parses the reply with
 * SimpleJSON and fills result fields only when success is "yes"; other codes become popups. One
 * repeat counter and one last-call record are shared by every method: a Timeout or ReceiveFailure
 * re-calls the same method until three retries are spent, and a method that resets the counter is
 * blocked from running again for 0.3 seconds. GameResult sends the gamekey that GameStart stored,
 * so GameStart must have succeeded first.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Text;
using SimpleJSON;
using System.Reflection;

/// <summary>
/// The retry and throttle fields belong to the object, so calls must go through the one object
/// returned by Instance for the counter and the 0.3-second block to apply across methods.
/// </summary>
public class WebLink_Game : MonoBehaviour {

	/// <summary>
	/// Set by Awake or lazily by Instance; static, so every caller reaches the same component.
	/// </summary>
	private static WebLink_Game _instance = null;
	
	/// <summary>
	/// Body of the last response read by any of the four request helpers; each helper overwrites it
	/// and then returns it.
	/// </summary>
	private string _requestResult = string.Empty;
	
	/// <summary>
	/// Retries spent in the current timeout chain. It is 0 outside a chain, and IsImmediatelyCall
	/// throttles only at 0, so retries are never blocked by the throttle.
	/// </summary>
	private int m_nRequestRepeatCnt;
	
	/// <summary>
	/// Time.time stored when a method last reset the counter with its own name; IsImmediatelyCall
	/// compares it against 0.3 seconds.
	/// </summary>
	private float m_fLastApiCallTime;
	
	/// <summary>
	/// Reflection name of that method, such as "GameStart". A reset with an empty name, as done by
	/// RequestExceptionTimeout, leaves this field and the time unchanged.
	/// </summary>
	private string m_szLastApiCallName = string.Empty;

	public WebLink_Game()
	{

	}
	
	/// <summary>
	/// Asks the server to start a game for the packet's input_CharacterUID and stores the returned
	/// gamekey on the same packet, where GameResult later reads it.
	/// </summary>
	public void GameStart()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		// The reflection name ("GameStart" here) is the key for both the throttle and the retry
		// log, so renaming the method changes that key.
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		// Drops the call when GameStart last reset the counter less than 0.3 seconds ago and no
		// retry is in progress.
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;
		
		packet_GameStart stPacket = UserInfo.Instance.m_packet_GameStart;
		
		try
		{
		    string szURL = UserInfo.Instance.GetServerURL() + "GameStart.asp";
			// Pairs are joined with '&' into one form string; RequestPost prepends UserCode and,
			// when encoding is on, encodes this whole string as a single Data value.
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam() + "&" + UserInfo.Instance.LanguageID() + "&CharacterUID=" + stPacket.input_CharacterUID;
			// The log prints the user code parameter plus the plain data; with encoding on, the
			// body RequestPost actually sends carries this data encoded instead.
			Debug.Log("GameStart Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("GameStart Result:" + szResult);
			
			// Parsing is inside the try, so an unparsable reply ends in RequestSystemException
			// rather than reaching the code below.
			node = JSONNode.Parse (szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			// Only these two statuses are retried; any other WebException is logged once with no
			// retry.
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				// Counter trace: the first call sees 0 and retries with 1, then 2, then 3; a
				// fourth timeout sees 3, fails this test and ends the chain. At most four requests
				// are made, each allowed 3000 ms.
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // The nested call passes the throttle because the counter is now above 0, and
                    // on success it resets the counter itself, so this frame only returns.
                    GameStart();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			// On any failure the packet keeps the success and error values from its previous call.
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }

		// Reached only after a reply was parsed without an exception.
		if (stPacket.success.Equals ("yes"))
		{
			// Nested lookup game.gamekey; GameResult sends this field back as GameKey.
			stPacket.gamekey = node["game"]["gamekey"];
		}
		else
		{
			// Any success other than "yes" must be numeric, since this parse is outside the try
			// and a non-numeric value throws to the caller. Code 10005 is shown as its own popup;
			// every other code shows popup 401.
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				// Returning here skips the reset below, so a failed reply records no throttle time
				// and leaves the counter at its current value.
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		// A count of 0 with this method's name records Time.time and the name, which arms the
		// 0.3-second block for GameStart.
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Reports a finished game (score, time, gold, character and win flag from m_packet_GameResult,
	/// plus GameStart's gamekey) and reads back the user's isrank value.
	/// </summary>
	public void GameResult()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;
		
		packet_GameResult stPacket = UserInfo.Instance.m_packet_GameResult;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "GameResult.asp";
			// GameKey is taken from the GameStart packet; if GameStart has not succeeded, whatever
			// that field currently holds is sent.
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&GameID=" + stPacket.input_GameID + "&GameKey=" + UserInfo.Instance.m_packet_GameStart.gamekey
					+ "&Score=" + stPacket.input_Score + "&GameTime=" + stPacket.input_gametime + "&Gold=" + stPacket.input_getGold + "&CharacterUID=" + stPacket.input_CharacterUID + "&winflag=" + stPacket.input_winflag;
			Debug.Log("GameResult Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("GameResult Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			// Same rule as GameStart: up to three repeats on Timeout or ReceiveFailure, counted on
			// the shared counter.
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // A repeat resends the same packet inputs, including the same GameKey and
                    // score.
                    GameResult();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// isrank is read from the user object and converted with AsInt.
			stPacket.IsRank = node["user"]["isrank"].AsInt;
		}
		else
		{
			// Same failure mapping as the other methods: 10005 is shown as is, anything else as
			// 401, and the counter is not reset.
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Fetches the ranking for gameID, stores the caller's own entry in the My* fields and rebuilds
	/// the packet's world ranking list.
	/// </summary>
	public void GetWorldRankingList(int gameID)
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		// The throttle key is the method name only, so a call for a different gameID within 0.3
		// seconds of a completed one is still dropped.
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		
		packet_GetWorldRankingList stPacket = UserInfo.Instance.m_packet_GetWorldRankingList;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "GetWorldRankingList.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&GameID=" + gameID;
			Debug.Log("GetWorldRankingList Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("GetWorldRankingList Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // The retry passes the same gameID.
                    GetWorldRankingList(gameID);
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }

		if (stPacket.success.Equals ("yes"))
		{
			// Only element 0 of myranking is read; when that array is empty the My* fields keep
			// their earlier values.
			JSONArray temp = node["myranking"].AsArray;		
			if (temp.Count > 0)
			{	
				stPacket.MyRank = temp [0]["MyRank"].AsInt;
				stPacket.MyScore = temp [0]["MyScore"].AsInt;
				stPacket.MyGameTime = temp [0]["MyGameTime"].AsInt;
				stPacket.MyCharacterUID = temp [0]["MyCharacterUID"].AsInt;	
				
			}

			// Clear_Lst runs before the loop adds one entry per row, and TotalCount is set from
			// the array length; for example, 50 rows give TotalCount 50 and fifty Add_Lst calls.
			stPacket.Clear_Lst ();
			JSONArray temp1 = node["worldranking"].AsArray;
			stPacket.TotalCount = temp1.Count;
			if (temp1.Count > 0)
			{			
				for (int i=0 ; i<temp1.Count ; i++)
				{					
					// A new entry per row, so the list holds separate objects rather than one
					// reused instance.
					lst_WorldRank stWorldRank = new lst_WorldRank();
					stWorldRank.Rank = temp1[i]["Rank"].AsInt;
					stWorldRank.UserCode = temp1[i]["UserCode"].AsInt;
					// NickName is kept as a string; the other fields go through AsInt.
					stWorldRank.NickName = temp1[i]["NickName"];
					stWorldRank.Score = temp1[i]["Score"].AsInt;
					stWorldRank.GameTime = temp1[i]["GameTime"].AsInt;
					stWorldRank.CharacterUID = temp1[i]["CharacterUID"].AsInt;
					stPacket.Add_Lst (stWorldRank);
				} 
			}
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Fetches the characters the user holds, rebuilds the packet's list, marks ownership flags for
	/// character UIDs 4 to 7 and then calls GameInfo_Cs.Instance.PlayerDataSync.
	/// </summary>
	public void GetCharacterList()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_GetCharacterList stPacket = UserInfo.Instance.m_packet_GetCharacterList;
		
		try
		{
			// This request carries no extra parameters beyond the common login, OS, version and
			// language pairs.
			string szURL = UserInfo.Instance.GetServerURL() + "GetCharacterList.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID();
			Debug.Log("GetCharacterList Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("GetCharacterList Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    GetCharacterList();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			stPacket.Clear_Lst ();
			JSONArray temp = node["characterlist"].AsArray;
			stPacket.TotalCount = temp.Count;
			if (temp.Count > 0)
			{			
				// The bound is TotalCount, set from the same array's length just above.
				for (int i=0 ; i<stPacket.TotalCount ; i++)
				{					
					lst_CharacterList stCharacterList = new lst_CharacterList();
					stCharacterList.characteruid = temp[i]["characteruid"].AsInt;
				    stCharacterList.characterlv = temp[i]["characterlv"].AsInt;
				    stCharacterList.isequiped = temp[i]["isequiped"].AsInt;
					
					// UIDs 4, 5, 6 and 7 map to bHaveCharacterChk indices 0 to 3; for example,
					// characteruid 6 sets index 2. Other UIDs set no flag, and this loop only sets
					// flags to true, never back to false.
					if (stCharacterList.characteruid == 4)
					{
					   stPacket.bHaveCharacterChk[0] = true;	
					}
					if (stCharacterList.characteruid == 5)
					{
					   stPacket.bHaveCharacterChk[1] = true;	
					}
					if (stCharacterList.characteruid == 6)
					{
					   stPacket.bHaveCharacterChk[2] = true;	
					}
					if (stCharacterList.characteruid == 7)
					{
					   stPacket.bHaveCharacterChk[3] = true;	
					}
					
					
					stPacket.Add_Lst (stCharacterList);
				} 
			}
			
			// Runs after the list and flags are complete, including when the list came back empty.
			GameInfo_Cs.Instance.PlayerDataSync();
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Tells the server to equip input_CharacterUID. The success branch reads nothing further, so
	/// only success and error change on the packet.
	/// </summary>
	public void EquipedCharacter()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_EquipedCharacter stPacket = UserInfo.Instance.m_packet_EquipedCharacter;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "EquipedCharacter.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&CharacterUID=" + stPacket.input_CharacterUID;
			
			// Logs the chosen UID on its own before the request line.
			Debug.Log("stPacket.input_CharacterUID= " + stPacket.input_CharacterUID);
			
			Debug.Log("EquipedCharacter Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("EquipedCharacter Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    EquipedCharacter();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		// A "yes" reply only falls through to the counter reset.
		if (stPacket.success.Equals ("yes"))
		{
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Returns true only when the server reports "yes". A throttled call, a network error or a
	/// server failure return false. After a timeout the retry's outcome is returned.
	/// </summary>
	public bool CharacterLevelUp()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		// A throttled call returns false without any request.
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return false;

		packet_CharacterLevelUp stPacket = UserInfo.Instance.m_packet_CharacterLevelUp;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "CharacterLevelUp.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&CharacterUID=" + stPacket.input_CharacterUID;
			Debug.Log("CharacterLevelUp Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("CharacterLevelUp Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // The counter is already above 0 here, so the nested call is not throttled.
                    return CharacterLevelUp();
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return false;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return false;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// The level is stored before CommonInfo refreshes shared state.
			stPacket.resultlv = node["user"]["resultlv"].AsInt;
					
			WebLink_Store.Instance.CommonInfo();

			SetRequestRepeatCnt (0, myClassName.Name);
			return true;
		}
		else
		{
			// Unlike the other methods, the server's own code is shown with true as the second
			// argument, and there is no 401 fallback; this parse is also outside the try.
			PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), true);
		}
		
		// The failure path resets too, so a failed level-up arms the 0.3-second block just as a
		// success does.
		SetRequestRepeatCnt (0, myClassName.Name);

		return false;
	}
	
	/// <summary>
	/// Returns true on "yes"; after a timeout the retry's outcome is returned.
	/// </summary>
	public bool ReviewReward()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		// Throttled calls report false.
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return false;

		packet_ReviewReward stPacket = UserInfo.Instance.m_packet_ReviewReward;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "ReviewReward.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID();
			Debug.Log("ReviewReward Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("ReviewReward Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    return ReviewReward();
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return false;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return false;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// CommonInfo is called before the counter reset and before true is returned.
			WebLink_Store.Instance.CommonInfo();

			SetRequestRepeatCnt (0, myClassName.Name);
			return true;
		}
		else
		{
			// Neither failure branch resets the counter, unlike CharacterLevelUp.
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return false;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return false;
			}
		}
	}
	
	/// <summary>
	/// Reads the boss step from boss.step into ClearStep; no parameters beyond the common ones are
	/// sent.
	/// </summary>
	public void ChkBossStep()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_ChkBossStep stPacket = UserInfo.Instance.m_packet_ChkBossStep;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "ChkBossStep.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID();
			Debug.Log("ChkBossStep Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("ChkBossStep Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    ChkBossStep();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// AsInt conversion of the nested step value.
			stPacket.ClearStep = node["boss"]["step"].AsInt;			
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Queries four top-level reward values (AvailLogin, AvailGame, AvailBigpot, BigpotCnt) into
	/// the packet.
	/// </summary>
	public void CheckRewardGift()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_CheckRewardGift stPacket = UserInfo.Instance.m_packet_CheckRewardGift;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "CheckRewardGift.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID();
			Debug.Log("CheckRewardGift Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("CheckRewardGift Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    CheckRewardGift();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// These keys sit at the top level of the reply, not under a nested object.
			stPacket.AvailLogin = node["AvailLogin"].AsInt;
			stPacket.AvailGame = node["AvailGame"].AsInt;
			stPacket.AvailBigpot = node["AvailBigpot"].AsInt;
			stPacket.BigpotCnt = node["BigpotCnt"].AsInt;	
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Claims a gift of input_RewardType and stores RewardID, RewardValue and RewardIndex from the
	/// reply.
	/// </summary>
	public void RewardGift()
	{
		string szResult = string.Empty;
		JSONNode node = null;

		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_RewardGift stPacket = UserInfo.Instance.m_packet_RewardGift;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "RewardGift.asp";
			// RewardType is sent as the packet holds it; no range check is made here.
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&RewardType=" + stPacket.input_RewardType;
			Debug.Log("RewardGift Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("RewardGift Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    RewardGift();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			// Unlike the ad reward methods, no CommonInfo refresh follows this claim.
			stPacket.RewardID = node["RewardID"].AsInt;
			stPacket.RewardValue = node["RewardValue"].AsInt;
			stPacket.RewardIndex = node["RewardIndex"].AsInt;
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Reports an ad result with input_ResultType and input_RewardType, stores the reward and the
	/// remaining daily count, then calls WebLink_Store.Instance.CommonInfo.
	/// </summary>
	public void RewardUnityAds()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_RewardUnityAds stPacket = UserInfo.Instance.m_packet_RewardUnityAds;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "RewardUnityAds.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&ResultType=" + stPacket.input_ResultType + "&RewardType=" + stPacket.input_RewardType;
			Debug.Log("RewardUnityAds Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("RewardUnityAds Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // A repeat resends the same ResultType and RewardType.
                    RewardUnityAds();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			stPacket.RewardID = node["RewardID"].AsInt;
			stPacket.RewardValue = node["RewardValue"].AsInt;
			stPacket.RemainDailyCnt = node["RemainDailyCnt"].AsInt;
			
			// CommonInfo runs only on "yes" and before the counter reset.
			WebLink_Store.Instance.CommonInfo();
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Same request shape and reply fields as RewardUnityAds, sent to its own endpoint with its own
	/// packet.
	/// </summary>
	public void RewardAdColony()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_RewardAdColony stPacket = UserInfo.Instance.m_packet_RewardAdColony;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "RewardAdColony.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&ResultType=" + stPacket.input_ResultType + "&RewardType=" + stPacket.input_RewardType;
			Debug.Log("RewardAdColony Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("RewardAdColony Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    RewardAdColony();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			stPacket.RewardID = node["RewardID"].AsInt;
			stPacket.RewardValue = node["RewardValue"].AsInt;
			stPacket.RemainDailyCnt = node["RemainDailyCnt"].AsInt;
			
			// As in RewardUnityAds, CommonInfo runs only on "yes".
			WebLink_Store.Instance.CommonInfo();
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}
	
	/// <summary>
	/// Same request shape and reply fields as RewardUnityAds, sent to its own endpoint with its own
	/// packet.
	/// </summary>
	public void RewardVungle()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (IsImmediatelyCall (myClassName.Name) == true)
		                     return;

		packet_RewardVungle stPacket = UserInfo.Instance.m_packet_RewardVungle;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "RewardVungle.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam()+ "&" + UserInfo.Instance.LanguageID() + "&ResultType=" + stPacket.input_ResultType + "&RewardType=" + stPacket.input_RewardType;
			Debug.Log("RewardVungle Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			szResult = RequestPost(szURL, postdata);
			Debug.Log("RewardVungle Result:" + szResult);
			
			node = JSONNode.Parse(szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = GetRequestRepeatCnt ();
				
				if (GetRequestRepeatCnt() < 3)
				{
					SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    RewardVungle();
                    return;					
				}
				else
				{
					RequestExceptionTimeout (err, myClassName.Name);
				}
			}
			else
			{
                RequestWebException (err, myClassName.Name);
			}			
			return;
		}
        catch (Exception err)
        {
			RequestSystemException (err, myClassName.Name);
            return;
        }
		
		if (stPacket.success.Equals ("yes"))
		{
			stPacket.RewardID = node["RewardID"].AsInt;
			stPacket.RewardValue = node["RewardValue"].AsInt;
			stPacket.RemainDailyCnt = node["RemainDailyCnt"].AsInt;
			
			// CommonInfo runs only on "yes" and before the counter reset.
			WebLink_Store.Instance.CommonInfo();
		}
		else
		{
			if (System.Int32.Parse(stPacket.success) == 10005)
			{
				PopupManager.Instance.ShowPopup(System.Int32.Parse(stPacket.success), false);
				return;
			}
			else
			{
				int npopupstring = 401;
				PopupManager.Instance.ShowPopup(npopupstring, false);
				return;
			}
		}
		
		SetRequestRepeatCnt (0, myClassName.Name);
	}

	//Exception
	private void RequestExceptionTimeout(WebException err, string FuncName)
	{
		// Called once at the end of a chain, after the fourth request in a row times out or fails
		// to receive.
		Debug.Log ("RequestExceptionTimeout : " + err);
		// The retries are spent: the next request starts with its own.
		SetRequestRepeatCnt (0, string.Empty);
	}
				
	private void RequestWebException(WebException err, string FuncName)
	{
		// Handles every other WebException status, such as a connection or protocol failure.
		// Nothing is reset, so the counter keeps any value left by an earlier timeout in the same
		// chain.
		Debug.Log ("RequestWebException : " + err);

	}
	
	/// <summary>
	/// Non-web exceptions, including JSON parse failures and Int32.Parse errors inside the try
	/// block, end here.
	/// </summary>
	private void RequestSystemException(Exception err, string FuncName)
	{
		// Like RequestWebException, it only logs and leaves the counter and the throttle record
		// unchanged.
		Debug.Log ("RequestSystemException : " + err);
	}
	
	/// <summary>
	/// Works like RequestPost, except that notencode (already-formatted form pairs) goes into the
	/// body unencoded between UserCode and Data. With encoding off, the body is UserCode plus
	/// senddata only, and notencode is not included.
	/// </summary>
	public string RequestPostWithNotEncode(string url, string notencode, string senddata)
	{
		HttpWebRequest req = null;

		req = (HttpWebRequest)HttpWebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		// Timeout covers getting the request stream and the response; ReadWriteTimeout covers
		// reading and writing the streams. Both are 3000 ms.
		req.Timeout = 3000;
		req.ReadWriteTimeout = 3000;
		
		if (UserInfo.Instance.GetParmEncode() == 1)
		{
			// Key data is rebuilt from the login key before each encode.
			Utility.MakeKeyData(UserInfo.Instance.GetLoginKey());
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + notencode + "&Data=" + Utility.EncodeData(senddata);				
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}

		Debug.Log(url + "?" + senddata);
			
		// The body is written as UTF-8 before GetResponse is called; the call blocks until a
		// response arrives or a timeout fires.
		using (Stream sm = req.GetRequestStream())
		{				
			UTF8Encoding ue = new UTF8Encoding();
			byte[] sendBytes = ue.GetBytes(senddata);
			
			sm.Write(sendBytes, 0, sendBytes.Length);
		}
		
		// Exceptions here, including timeouts, are not caught in the helper and reach the calling
		// request method as WebException.
		using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream rs = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(rs, Encoding.UTF8))
				{
					// Reads the whole reply as UTF-8 into the shared _requestResult field.
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		
		return _requestResult;
	}
		
	/// <summary>
	/// Sends the form data for every request method above. With GetParmEncode() == 1, the whole
	/// senddata string is encoded with keys from the login key and sent as Data beside a plain
	/// UserCode. Otherwise UserCode is put in front of the plain data. For example, with encoding
	/// off, "a=1&amp;b=2" is sent as "UserCode=", then the user code, then "&amp;a=1&amp;b=2".
	/// </summary>
	public string RequestPost(string url, string senddata)
	{
		HttpWebRequest req = null;
			
		req = (HttpWebRequest)HttpWebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		// A WebException with Timeout status raised under these 3000 ms limits is what the callers
		// retry.
		req.Timeout = 3000;
		req.ReadWriteTimeout = 3000;
		
		if (UserInfo.Instance.GetParmEncode() == 1)
		{
			// Keys are derived from the login key on every call, before the data is encoded.
			Utility.MakeKeyData(UserInfo.Instance.GetLoginKey());
			string senddataTest = Utility.EncodeData(senddata);
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&Data=" + Utility.EncodeData(senddata);				
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}
		
		Debug.Log(url + "?" + senddata);
			
		// Writes the body as UTF-8; the request is only sent and answered once GetResponse runs
		// below.
		using (Stream sm = req.GetRequestStream())
		{				
			UTF8Encoding ue = new UTF8Encoding();
			byte[] sendBytes = ue.GetBytes(senddata);
			
			sm.Write(sendBytes, 0, sendBytes.Length);
		}
		
		using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream rs = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(rs, Encoding.UTF8))
				{
					// The same field is shared by all helpers, so each call replaces the previous
					// reply.
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		
		return _requestResult;
	}
	
	/// <summary>
	/// Like RequestPost, but it encodes with MakeBaseKeyData instead of the login key, waits up to
	/// 100000 ms, leaves ReadWriteTimeout at its default and logs nothing.
	/// </summary>
	public string RequestPostBase(string url, string senddata)
	{
		HttpWebRequest req = null;

		req = (HttpWebRequest)HttpWebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 100000;
		
		if (UserInfo.Instance.GetParmEncode() == 1)
		{
			// The keys are built without the login key, so this path does not depend on
			// GetLoginKey.
			Utility.MakeBaseKeyData();
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&Data=" + Utility.EncodeData(senddata);				
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}
		
		using (Stream sm = req.GetRequestStream())
		{				
			UTF8Encoding ue = new UTF8Encoding();
			byte[] sendBytes = ue.GetBytes(senddata);
			
			sm.Write(sendBytes, 0, sendBytes.Length);
		}
		
		using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream rs = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(rs, Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		
		return _requestResult;
	}
	
	/// <summary>
	/// Sends senddata exactly as given: no UserCode, no encoding, and a 10000 ms timeout.
	/// </summary>
	public string RequestPostNotEncode(string url, string senddata)
	{
		HttpWebRequest req = null;
			
		req = (HttpWebRequest)HttpWebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 10000;
		
		using (Stream sm = req.GetRequestStream())
		{				
			UTF8Encoding ue = new UTF8Encoding();
			byte[] sendBytes = ue.GetBytes(senddata);
			
			sm.Write(sendBytes, 0, sendBytes.Length);
		}
		
		using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream rs = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(rs, Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		
		return _requestResult;
	}
	
	/// <summary>
	/// Updates the shared counter. A positive count only logs and stores the value. A count of 0 or
	/// less with a non-empty name also records Time.time and the name for the throttle; with an
	/// empty name only the count changes. ApiName is read with Length on that path, so it must not
	/// be null there.
	/// </summary>
	public void SetRequestRepeatCnt(int nCnt, string ApiName)
    {
		if (nCnt > 0)
		{
			Debug.Log ("SetRequestRepeatCnt : " + nCnt);
		}
		else if (ApiName.Length > 0)
		{
			m_fLastApiCallTime = Time.time;
			m_szLastApiCallName = ApiName;
		}
		
        m_nRequestRepeatCnt = nCnt;
    }

    /// <summary>
    /// Read twice in each retry block; nothing changes the value between those reads.
    /// </summary>
    public int GetRequestRepeatCnt()
    {
        return m_nRequestRepeatCnt;
    }
	
	/// <summary>
	/// True when no retry is in progress, the same method name was recorded last, and less than 0.3
	/// seconds of Time.time have passed. For example, if GameStart was recorded at 10.0, a
	/// GameStart call at 10.2 is dropped, one at 10.35 runs, and a GetCharacterList call at 10.1
	/// runs because the name differs. Time.time is fixed within a frame, so two calls in the same
	/// frame differ by 0.
	/// </summary>
	public bool IsImmediatelyCall (string ApiName)
	{
		if (m_nRequestRepeatCnt == 0 && ApiName.Equals(m_szLastApiCallName) == true && (Time.time - m_fLastApiCallTime < 0.3f))
		{
			Debug.Log ("IsImmediatelyCall : " + ApiName);
			return true;
		}
		
		return false;
	}
	
	#region Instance
    /// <summary>
    /// The first instance registers itself and survives scene loads. A later duplicate destroys
    /// only this component, leaving its GameObject in place.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Debug.LogWarning("WebLink_Game : A singleton already exists! Destroying new one.");
            Destroy(this);
        }
    }

    /// <summary>
    /// Looks for an existing component in the scene before creating a new GameObject. AddComponent
    /// runs Awake on the new component while _instance is still null, so Awake registers it and
    /// marks it DontDestroyOnLoad; the assignment below then stores the same object.
    /// </summary>
    public static WebLink_Game Instance
    {
        get 
        {
            if (_instance == null)
            {
                // Finds a component that may already be in the scene but not yet registered by its
                // own Awake.
                _instance = FindObjectOfType(typeof(WebLink_Game)) as WebLink_Game;
                
                if (_instance == null)
                {
                    Debug.Log ("WebLink_Game Instance Create");
                    _instance = new GameObject("WebLink_Game").AddComponent<WebLink_Game>();
                }
            }

            return _instance;
        }
    }
	#endregion
}
