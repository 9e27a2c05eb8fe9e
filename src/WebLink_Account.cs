/*
 * Each public method takes the same path. It returns at once when WebLink_Game.IsImmediatelyCall
 * reports a call under its method name. Otherwise it builds a post body from UserInfo's param
 * pieces and its packet, posts it through WebLink_Game, and copies the reply's success and error
 * into that packet. A timeout or receive failure is retried by calling the method again while
 * WebLink_Game's shared repeat count is under 3, and other failures are logged. A "yes" reply
 * applies the result and clears the count, while any other reply shows a popup.
 */
using UnityEngine;
using System;
using System.Net;
using SimpleJSON;
using System.Reflection;

/// <summary>
/// Account requests (login, nickname, push setting), sent through WebLink_Game's post methods and
/// under its retry count and throttle.
/// </summary>
public class WebLink_Account : MonoBehaviour {

	private static WebLink_Account _instance = null;
	
	public WebLink_Account()
	{

	}
	
	/// <summary>
	/// Server login after the Google sign-in. No login key exists yet, so the request is encoded
	/// with the base key. On success the login key, user code and nickname go to UserInfo, and the
	/// review flag and ad counters stay in the packet for MainManager and AdManager.
	/// </summary>
	public bool LoginChk()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		// The method name is the key for both the throttle check and the repeat count, so renaming
		// the method changes that key.
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		// When this reports true, no request is sent, no popup shows and false is returned.
		if (WebLink_Game.Instance.IsImmediatelyCall (myClassName.Name) == true)
		                     return false;
		
		packet_LoginChk stPacket = UserInfo.Instance.m_packet_LoginChk;
		stPacket.input_GoogleID = UserInfo.Instance.GOOGLE_ID;
		stPacket.input_UUID = UserInfo.Instance.UserUUID;
		// input_tk already holds the push token (UserInfo.SetPushToken writes it there).
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "LoginChk.asp";
			// The body is plain pieces joined with '&', with values unescaped, for example
			// "OsType=2&Version=1.0&LanguageID=2&GoogleID=g&UUID=u&tk=t".
			string postdata = UserInfo.Instance.GetOsTypeParam() + "&" + UserInfo.Instance.GetVersionParam() + "&" + UserInfo.Instance.LanguageID()
				+ "&GoogleID=" + stPacket.input_GoogleID + "&UUID=" + stPacket.input_UUID + "&tk=" + stPacket.input_tk;
			// The log shows the body as a query string, but it is sent as post data.
			Debug.Log("LoginChk Request:" + szURL + "?" + postdata);
			szResult = WebLink_Game.Instance.RequestPostBase(szURL, postdata);
			Debug.Log("LoginChk Result:" + szResult);
			
			node = JSONNode.Parse (szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			// Only these two statuses are retried; any other WebException is logged and false is
			// returned.
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = WebLink_Game.Instance.GetRequestRepeatCnt ();
				
				// The count is shared by all requests. Counts 0, 1 and 2 each allow a retry,
				// raising the count to 1, 2 and 3. The fourth failure in a row sees 3 and goes to
				// RequestExceptionTimeout, which sets the count back to 0.
				if (WebLink_Game.Instance.GetRequestRepeatCnt() < 3)
				{
					WebLink_Game.Instance.SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // The retry rebuilds the request from the packet and passes the
                    // IsImmediatelyCall check again. Its result is returned as this call's result.
                    return LoginChk();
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
			// Any other exception thrown inside the try is logged and gives false.
			RequestSystemException (err, myClassName.Name);
            return false;
        }
		
		// success is either "yes" or a numeric code. Code 10005 shows its own popup text and every
		// other code shows popup 401. Both return false before the repeat count is cleared.
		if (stPacket.success.Equals ("yes"))
		{
			stPacket.m_loginkey = node["LoginKey"];
			stPacket.m_usercode = node["UserCode"];
			stPacket.m_nickname = node["NickName"];
			stPacket.m_iReviewChk = node["ReviewChk"].AsInt;
			
			stPacket.m_iUnityAdsRandNum = node["UnityAdsRandNum"].AsInt;
			stPacket.m_iUnityAdsRemainDailyCnt = node["UnityAdsRemainDailyCnt"].AsInt;
			stPacket.m_iAdColonyRandNum = node["AdColonyRandNum"].AsInt;
			stPacket.m_iAdColonyRemainDailyCnt = node["AdColonyRemainDailyCnt"].AsInt;
			stPacket.m_iVungleRandNum = node["VungleRandNum"].AsInt;
			stPacket.m_iVungleRemainDailyCnt = node["VungleRemainDailyCnt"].AsInt;
			
			// These values feed GetLoginKeyParam and GetUserCodeParam for later requests.
			UserInfo.Instance.SetLoginKey(stPacket.m_loginkey);
			UserInfo.Instance.SetUserCode(stPacket.m_usercode);
			// An empty nickname means none is registered yet; MainManager then opens the input.
			if (string.IsNullOrEmpty(stPacket.m_nickname))
				UserInfo.Instance.MY_NICKNAME = null;
			else
				UserInfo.Instance.MY_NICKNAME = stPacket.m_nickname;
		}
		else
		{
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
		
		WebLink_Game.Instance.SetRequestRepeatCnt (0, myClassName.Name);
		
		return true;
	}
	
	/// <summary>
	/// Returns true only when the server takes the name; UserInfo.MY_NICKNAME is set then.
	/// </summary>
	public bool RegNickName()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (WebLink_Game.Instance.IsImmediatelyCall (myClassName.Name) == true)
		                     return false;
		
		packet_RegNickName stPacket = UserInfo.Instance.m_packet_RegNickName;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "RegNickName.asp";
			// Unlike LoginChk, this body carries the login key from the last successful LoginChk.
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam() + "&" + UserInfo.Instance.LanguageID();
			// The name goes in the clear part: the encoded Data keeps only the low byte of each character.
			string notencode = "NickName=" + stPacket.input_NickName;
			Debug.Log("RegNickName Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata + "&" + notencode);
			// The clear NickName part and postdata are handed over separately, so only postdata
			// goes through encoding.
			szResult = WebLink_Game.Instance.RequestPostWithNotEncode(szURL, notencode, postdata);
			Debug.Log("RegNickName Result:" + szResult);
			
			node = JSONNode.Parse (szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = WebLink_Game.Instance.GetRequestRepeatCnt ();
				
				if (WebLink_Game.Instance.GetRequestRepeatCnt() < 3)
				{
					WebLink_Game.Instance.SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    return RegNickName();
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
			// MY_NICKNAME takes the name that was sent, not a name read from the reply.
			UserInfo.Instance.MY_NICKNAME = stPacket.input_NickName;
		}
		else
		{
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
		
		WebLink_Game.Instance.SetRequestRepeatCnt (0, myClassName.Name);
		
		return true;
	}
	
	/// <summary>
	/// Sends the push setting (isPushOn 0 = on, 1 = off) with the current push token.
	/// </summary>
	public void PushToken()
	{
		string szResult = string.Empty;
		JSONNode node = null;
		
		MethodBase myClassName = MethodBase.GetCurrentMethod();
		if (WebLink_Game.Instance.IsImmediatelyCall (myClassName.Name) == true)
		                     return;
		
		packet_PushToken stPacket = UserInfo.Instance.m_packet_PushToken;
		
		try
		{
			string szURL = UserInfo.Instance.GetServerURL() + "PushToken.asp";
			string postdata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" 
				+ UserInfo.Instance.GetVersionParam() + "&" + UserInfo.Instance.LanguageID() + "&isPushOn=" + stPacket.isPushOn + "&tk=" + UserInfo.Instance.m_packet_LoginChk.input_tk;
			Debug.Log("PushToken Request:" + szURL + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + postdata);
			// Sent with RequestPost, not the RequestPostBase that LoginChk uses.
			szResult = WebLink_Game.Instance.RequestPost(szURL, postdata);
			Debug.Log("PushToken Result:" + szResult);
			
			node = JSONNode.Parse (szResult);
			stPacket.success = node["success"];
			stPacket.error = node["error"];
		}
		catch (WebException err)
		{
			if (err.Status == WebExceptionStatus.Timeout || err.Status == WebExceptionStatus.ReceiveFailure)
			{
				int nCnt = WebLink_Game.Instance.GetRequestRepeatCnt ();
				
				if (WebLink_Game.Instance.GetRequestRepeatCnt() < 3)
				{
					WebLink_Game.Instance.SetRequestRepeatCnt (nCnt + 1, myClassName.Name);
					
                    // The method returns nothing, so the retry's outcome is not passed up.
                    PushToken();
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
		
		// A "yes" reply has nothing to apply and only falls through to clear the repeat count.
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
		
		WebLink_Game.Instance.SetRequestRepeatCnt (0, myClassName.Name);
	}

	//Exception
	private void RequestExceptionTimeout(WebException err, string FuncName)
	{
		Debug.Log ("RequestExceptionTimeout : " + err);
		// Clears the shared count, under an empty name, after the last retry has failed, so the
		// next request of any kind starts counting from 0.
		WebLink_Game.Instance.SetRequestRepeatCnt (0, string.Empty);
	}
				
	private void RequestWebException(WebException err, string FuncName)
	{
		// Only logs; the repeat count is left as it is.
		Debug.Log ("RequestWebException : " + err);
	}
	
	private void RequestSystemException(Exception err, string FuncName)
	{
		Debug.Log ("RequestSystemException : " + err);
	}
	
	#region Instance
    /// <summary>
    /// Keeps the first WebLink_Account across scenes; a later one destroys only its own component.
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
            Debug.LogWarning("WebLink_Account : A singleton already exists! Destroying new one.");
            Destroy(this);
        }
    }

    /// <summary>
    /// Takes a WebLink_Account from the scene or creates a GameObject for one, so callers can use
    /// Instance with no scene setup.
    /// </summary>
    public static WebLink_Account Instance
    {
        get 
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(WebLink_Account)) as WebLink_Account;
                
                if (_instance == null)
                {
                    Debug.Log ("WebLink_Account Instance Create");
                    _instance = new GameObject("WebLink_Account").AddComponent<WebLink_Account>();
                }
            }

            return _instance;
        }
    }
	#endregion
}
