using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Reflection;
using SimpleJSON;

public class WebLink_Store : MonoBehaviour
{
	private int m_nRequestRepeatCnt = 0;
	private float m_fLastApiCallTime =0f;
	private string m_szLastApiCallName = string.Empty;

	private string _requestResult = string.Empty;

	#region Singleton

	public static WebLink_Store Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType(typeof(WebLink_Store)) as WebLink_Store;
				if (_instance == null) 
				{
					Debug.Log("WebLink_Store Instance Create");
					GameObject g = new GameObject("WebLink_Store");
					_instance = g.AddComponent<WebLink_Store>();
				} 
			}
			return _instance;
		}
	}

	private static WebLink_Store _instance = null;

	void Awake() 
	{
		if (_instance == null) 
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		} 
		else 
		{
			if (_instance != this) 
			{
				Debug.LogWarning("WebLink_Store : A singleton already exists! Destroying new one.");
				Destroy(this);
			}
		}
	}
	#endregion
	
	
	public void CommonInfo()
	{
		string response = string.Empty;
		JSONNode nodes = null;
		
		MethodBase mInfo = System.Reflection.MethodBase.GetCurrentMethod();
		if( IsImmediatelyCall( mInfo.Name ) ) return;

		
		packet_CommonInfo packet = UserInfo.Instance.m_packet_CommonInfo;
		try
		{
			string url = UserInfo.Instance.GetServerURL() + "CommonInfo.asp";
			string senddata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" + UserInfo.Instance.GetVersionParam()
						+ "&" + UserInfo.Instance.LanguageID();
			
			Debug.Log("CommonInfo Request:" + url + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + senddata);
			response = RequestPost(url, senddata);
			Debug.Log("CommonInfo Result:" + response);
			
			nodes = JSONNode.Parse(response);
			packet.success = nodes["success"];
			packet.error = nodes["error"];
			
			
		}
		catch( WebException webEx )
		{
			if( webEx.Status == WebExceptionStatus.Timeout || webEx.Status == WebExceptionStatus.ProtocolError )
			{
				int nRepeatCnt = GetRequestRepeatCnt();
				if( GetRequestRepeatCnt() < 3  )
				{
					SetRequestRepeatCnt( (nRepeatCnt+1) , mInfo.Name );
					CommonInfo();
				}
				else
				{
					RequestExceptionTimeout( webEx , mInfo.Name );
				}
			}
			else
			{
				RequestWebException( webEx , mInfo.Name );
			}
			
			return;
		}
		catch( Exception ex )
		{
			RequestSystemException( ex , mInfo.Name );
			return;
		}

		if(packet.success.Equals("yes") )
		{
			UserInfo.Instance.SetLoginKey(nodes["ChangeKey"]);
			UserInfo.Instance.MY_GOLD = nodes["Gold"].AsInt;
			UserInfo.Instance.MY_CUBE = nodes["Cube"].AsInt;

			JSONArray aNodes = nodes["bossranking"].AsArray;
			for(int i= 0;i < aNodes.Count; i++)
			{
				int GameID = aNodes[i]["GameID"].AsInt;
				switch(GameID)
				{
				case 99://보스전
					packet.BossScore_01 = aNodes[i]["Score"].AsInt;
					break;
				case 98://보스전
					packet.BossScore_02 = aNodes[i]["Score"].AsInt;
					break;
				case 97://보스전
					packet.BossScore_03 = aNodes[i]["Score"].AsInt;
					break;
				}
			}
			UserInfo.Instance.SetCurrency();
		}
		else
		{
			if( int.Parse(packet.success) == 10005 )
			{
				PopupManager.Instance.ShowPopup( int.Parse(packet.success) , false );
				return;
			}
			
			int nError_Code = 401;
			PopupManager.Instance.ShowPopup( nError_Code , false );
			return;
		}
		
		SetRequestRepeatCnt(0, mInfo.Name );
	}
	
	public void InApp()
	{
		string response = string.Empty;
		JSONNode nodes = null;
		
		MethodBase mInfo = System.Reflection.MethodBase.GetCurrentMethod();
		if( IsImmediatelyCall( mInfo.Name ) ) return;
		
		packet_InApp packet = UserInfo.Instance.m_packet_InApp;
		try
		{
			int osType = 2;
			#if UNITY_ANDROID
			osType = 2;
			#endif
			
			#if UNITY_IPHONE
			osType = 1;
			#endif
			
			string url = UserInfo.Instance.GetServerURL() + "InApp.asp";
			string senddata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" + UserInfo.Instance.GetVersionParam()
				+ "&intOSType=" + osType + "&MarketID=" + packet.input_MarketID + "&NSD=" + packet.input_NSD + "&OrderID=" + packet.input_OrderID + "&" + UserInfo.Instance.LanguageID();
			
			Debug.Log("InApp Request:" + url + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + senddata);
			response = RequestPost(url, senddata);
			Debug.Log("InApp Result:" + response);
			
			nodes = JSONNode.Parse(response);
			packet.success = nodes["success"];
			packet.error = nodes["error"];
			
			
		}
		catch( WebException webEx )
		{
			if( webEx.Status == WebExceptionStatus.Timeout || webEx.Status == WebExceptionStatus.ProtocolError )
			{
				int nRepeatCnt = GetRequestRepeatCnt();
				if( GetRequestRepeatCnt() < 0  )
				{
					SetRequestRepeatCnt( (nRepeatCnt+1) , mInfo.Name );
				}
				else
				{
					RequestExceptionTimeout( webEx , mInfo.Name );
				}
			}
			else
			{
				RequestWebException( webEx , mInfo.Name );
			}
			
			return;
		}
		catch( Exception ex )
		{
			RequestSystemException( ex , mInfo.Name );
			return;
		}
		
		if( packet.success.Equals("yes") )
		{
			Instance.CommonInfo();
			PopupManager.Instance.ShowPopup( 15 , false );
		}
		else
		{
			if( int.Parse(packet.success) == 10005 )
			{
				PopupManager.Instance.ShowPopup( int.Parse(packet.success) , false );
				return;
			}
			
			int nError_Code = 401;
			PopupManager.Instance.ShowPopup( nError_Code , false );
			return;
		}
		
		SetRequestRepeatCnt(0, mInfo.Name );
	}
	
	public bool StorePurchase()
	{
		string response = string.Empty;
		JSONNode nodes = null;
		
		MethodBase mInfo = System.Reflection.MethodBase.GetCurrentMethod();
		if( IsImmediatelyCall( mInfo.Name ) ) return false;
		
		packet_StorePurchase packet = UserInfo.Instance.m_packet_StorePurchase;
		try
		{
			string url = UserInfo.Instance.GetServerURL() + "StorePurchase.asp";
			string senddata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" + UserInfo.Instance.GetVersionParam()
						+ "&StoreID=" + packet.input_StoreID;
			
			Debug.Log("StorePurchase Request:" + url + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + senddata);
			response = RequestPost(url, senddata);
			Debug.Log("StorePurchase Result:" + response);
			
			nodes = JSONNode.Parse(response);
			packet.success = nodes["success"];
			packet.error = nodes["error"];
			
			
		}
		catch( WebException webEx )
		{
			if( webEx.Status == WebExceptionStatus.Timeout || webEx.Status == WebExceptionStatus.ProtocolError )
			{
				int nRepeatCnt = GetRequestRepeatCnt();
				if( GetRequestRepeatCnt() < 0  )
				{
					SetRequestRepeatCnt( (nRepeatCnt+1) , mInfo.Name );
				}
				else
				{
					RequestExceptionTimeout( webEx , mInfo.Name );
				}
			}
			else
			{
				RequestWebException( webEx , mInfo.Name );
			}
			
			return false;
		}
		catch( Exception ex )
		{
			RequestSystemException( ex , mInfo.Name );
			return false;
		}

		if(packet.success.Equals("yes") )
		{
			Instance.CommonInfo();
			return true;
		}
		else
		{
			if( packet.input_StoreID == UserInfo.Instance.STORE_ID_CONTINUE )
			{
				PopupManager.Instance.ShowPopup( 13 , false );
			}
			else
			{
				PopupManager.Instance.ShowPopup( int.Parse(packet.success) , true );
			}
		}
		
		SetRequestRepeatCnt(0, mInfo.Name );
		
		return false;
	}
	
	public bool StorePurchaseMulti()
	{
		string response = string.Empty;
		JSONNode nodes = null;
		
		MethodBase mInfo = System.Reflection.MethodBase.GetCurrentMethod();
		if( IsImmediatelyCall( mInfo.Name ) ) return false;
		
		packet_StorePurchaseMulti packet = UserInfo.Instance.m_packet_StorePurchaseMulti;
		try
		{
			string url = UserInfo.Instance.GetServerURL() + "StorePurchaseMulti.asp";
			string senddata = UserInfo.Instance.GetLoginKeyParam() + "&" + UserInfo.Instance.GetOsTypeParam() + "&" + UserInfo.Instance.GetVersionParam()
				+ "&StoreIDList=" + packet.input_StoreIDList;
			
			Debug.Log("StorePurchaseMulti Request:" + url + "?" + UserInfo.Instance.GetUserCodeParam() + "&" + senddata);
			response = RequestPost(url, senddata);
			Debug.Log("StorePurchaseMulti Result:" + response);
			
			nodes = JSONNode.Parse(response);
			packet.success = nodes["success"];
			packet.error = nodes["error"];
			
			
		}
		catch( WebException webEx )
		{
			if( webEx.Status == WebExceptionStatus.Timeout || webEx.Status == WebExceptionStatus.ProtocolError )
			{
				int nRepeatCnt = GetRequestRepeatCnt();
				if( GetRequestRepeatCnt() < 3  )
				{
					SetRequestRepeatCnt( (nRepeatCnt+1) , mInfo.Name );
					return StorePurchaseMulti();
				}
				else
				{
					RequestExceptionTimeout( webEx , mInfo.Name );
				}
			}
			else
			{
				RequestWebException( webEx , mInfo.Name );
			}
			
			return false;
		}
		catch( Exception ex )
		{
			RequestSystemException( ex , mInfo.Name );
			return false;
		}
		
		if(packet.success.Equals("yes") )
		{
			SetRequestRepeatCnt(0, mInfo.Name );
			return true;
		}
		else
		{
			if( int.Parse(packet.success) == 10005 )
			{
				PopupManager.Instance.ShowPopup( int.Parse(packet.success) , false );
				return false;
			}
			
			PopupManager.Instance.ShowPopup( int.Parse(packet.success) , true );
		}
		
		SetRequestRepeatCnt(0, mInfo.Name );
		
		return false;
	}

	private void RequestExceptionTimeout( WebException err , string FuncName )
	{
		Debug.Log("RequestExceptionTimeout : " + err);
		SetRequestRepeatCnt(0, string.Empty);
	}
	
	private void RequestWebException( WebException err , string FuncName )
	{
		Debug.Log("RequestWebException : " + err);
	}

	
	private void RequestSystemException( Exception err , string FuncName )
	{
		Debug.Log("RequestSystemException : " + err);
	}
	
	public string RequestPostWithNotEncode(string url, string notencode, string senddata)
	{
		HttpWebRequest req = null;
		req = (HttpWebRequest)WebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 3000;
		req.ReadWriteTimeout = 3000;
		
		if( UserInfo.Instance.GetParmEncode() == 1 )
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + notencode + "&Data=" + Utility.EncodeData(senddata);
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}
		Debug.Log(url + "?" + senddata);
		
		using(Stream webstream = req.GetRequestStream())
		{
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] postdatabytes = encoding.GetBytes(senddata);
			webstream.Write(postdatabytes, 0, postdatabytes.Length);
		}
		
		using(HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream resstream = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(resstream, System.Text.Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		return _requestResult;
	}
	
	public string RequestPost(string url, string senddata)
	{
		HttpWebRequest req = null;
		req = (HttpWebRequest)WebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 3000;
		req.ReadWriteTimeout = 3000;
		
		if( UserInfo.Instance.GetParmEncode() == 1 )
		{
			Utility.MakeKeyData(UserInfo.Instance.GetLoginKey());	//loginkey 변경하고 바로 불러야 함.
			Debug.Log("RequestPost GetLoginKey" );
			string EncodedString = Utility.EncodeData(senddata);

			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&Data=" + Utility.EncodeData(senddata);
			Debug.Log("RequestPost Decode : " + Utility.DecodeData(EncodedString) );
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}
		Debug.Log(url + "?" + senddata);
		
		using(Stream webstream = req.GetRequestStream ())
		{
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] postdatabytes = encoding.GetBytes(senddata);
			webstream.Write(postdatabytes, 0, postdatabytes.Length);
		}
		
		using(HttpWebResponse res = (HttpWebResponse)req.GetResponse ())
		{
			using (Stream resstream = res.GetResponseStream ())
			{
				using (StreamReader sr = new StreamReader(resstream, System.Text.Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		return _requestResult;
	}
	
	public string RequestPostBase(string url, string senddata)
	{
		HttpWebRequest req = null;
		req = (HttpWebRequest)WebRequest.Create(url);
		
		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 100000;
		
		if( UserInfo.Instance.GetParmEncode() == 1 )
		{
			Utility.MakeBaseKeyData();
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&Data=" + Utility.EncodeData(senddata);
		}
		else
		{
			senddata = "UserCode=" + UserInfo.Instance.GetUserCode() + "&" + senddata;
		}
		
		using(Stream webstream = req.GetRequestStream())
		{
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] postdatabytes = encoding.GetBytes(senddata);
			webstream.Write(postdatabytes, 0, postdatabytes.Length);
		}
		
		using(HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream resstream = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(resstream, System.Text.Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		return _requestResult;
	}
	
	public string RequestPostNotEncode(string url, string senddata)
	{
		HttpWebRequest req = null;
		req = (HttpWebRequest)WebRequest.Create(url);

		req.Method = "POST";
		req.ContentType = "application/x-www-form-urlencoded";
		req.Timeout = 10000;

		using(Stream webstream = req.GetRequestStream())
		{
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] postdatabytes = encoding.GetBytes(senddata);
			webstream.Write(postdatabytes, 0, postdatabytes.Length);
		}
		
		using(HttpWebResponse res = (HttpWebResponse)req.GetResponse())
		{
			using (Stream resstream = res.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(resstream, System.Text.Encoding.UTF8))
				{
					_requestResult = sr.ReadToEnd();
				}
			}
		}
		return _requestResult;
	}
	
	public void SetRequestRepeatCnt( int nCnt , string ApiName )
	{
		if( nCnt > 0 )
		{
			Debug.Log("SetRequestRepeatCnt : " + nCnt );
		}
		else if ( ApiName.Length > 0 )
		{
			m_fLastApiCallTime = Time.time;
			m_szLastApiCallName = ApiName;
		}
		
		m_nRequestRepeatCnt = nCnt;
	}
	
	public int GetRequestRepeatCnt()
	{
		return m_nRequestRepeatCnt;
	}
	
	bool IsImmediatelyCall( string ApiName )
	{
		if( m_nRequestRepeatCnt == 0 
		   && ApiName.Equals( m_szLastApiCallName )  && (Time.time - m_fLastApiCallTime) < 0.3f )
		{
			Debug.Log("IsImmediatelyCall : " + ApiName );	
			return true;
		}
		
		return false;
	}
}
