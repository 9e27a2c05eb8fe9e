using UnityEngine;

public class AndroidManager : MonoBehaviour {

	#region - 싱글턴 -
	
	void Awake(){
		if(_instance == null){
			_instance = this;	
			DontDestroyOnLoad(gameObject);

			#if UNITY_ANDROID
			
			AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			#endif
		}else if(_instance!=this){
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy(this);
		}
		
	}
	static AndroidManager _instance;
	public static AndroidManager Instance
	{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(AndroidManager)) as AndroidManager;
				if(_instance == null){
					_instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();
				}
			}
			return _instance;
			
		}
	}

	#endregion

	public AndroidJavaObject activity;

	private string _lastMessage	= string.Empty;
	private string _registrationId = string.Empty;




	public void Test01(){
		if (activity != null) {
			activity.Call("Test001");
		}
	}
	
	public void Test02()
	{
		Application.Quit();
	}

	public void _ShowToast()
	{
		if (activity != null) {
			activity.Call("ShowToast");
		}
	}

	public void _InviteKaKaoFriend()
	{
		if (activity != null) {
			activity.Call("InviteKaKaoFriend");
		}
	}



	#region - Request_CashItem ( Buy Cash Item )-
	public void RequestCashItem(string it){
		if (activity != null) {
			activity.Call("RequestCashItem",it);
		}
	}

	public void CallbackProvideContent(string InApp){
		
		Debug.Log("Purchase Succeed "+InApp);
		
		if( InApp.Length > 0 ){		
			string[] InAppSplitArr = InApp.Split(","[0]);
			// 보내야하는 데이터가 MarketID로 변경.
			// MarketID는 Main 에서 받은 데이터로 해당 내용 DB에서 찾으면됨, 서버에서 구현. 바뀐 필드 : m_szInappCode -> m_szMarketID
			
			UserInfo.Instance.m_packet_InApp.input_MarketID	= GetMarketID(InAppSplitArr[0]);
			UserInfo.Instance.m_packet_InApp.input_OrderID	= InAppSplitArr[1];
			UserInfo.Instance.m_packet_InApp.input_NSD		= InAppSplitArr[2];
			WebLink_Store.Instance.InApp();		
		}	
	}	
	// InappCode를 MarketID로 변경하여 리턴함.
	private string GetMarketID(string InappCode){
		Debug.Log("InappCode = "+InappCode);
		if(InappCode == ShopManager.INAPP_CODE_CUBE_10){
			return "1";
		}else if(InappCode == ShopManager.INAPP_CODE_CUBE_30){
			return "2";
		}else if(InappCode == ShopManager.INAPP_CODE_CUBE_50){
			return "3";
		}else if(InappCode == ShopManager.INAPP_CODE_CUBE_100){
			return "4";
		}
		return string.Empty;
	}
	#endregion

	#region - UUID -
	public void CallUUID(){
		if (activity != null) {
			activity.Call("SendUUID");
		}
		RgisterDevice();

	}
	public void SetUUID(string uuid)
	{
		UserInfo.Instance.UserUUID = uuid;
	}
	#endregion

	public void RgisterDevice()
	{

		Debug.Log("RgisterDevice Call 11111"+activity);

		if (activity != null) {
						Debug.Log("RgisterDevice Call 2222222"+activity);

			activity.Call("GCMRgisterDevice","YOUR_GCM_SENDER_ID");


		}
	}


	public void LoadLastMessage()
	{
		if (activity != null) {
			activity.Call("GCMLoadLastMessage");
		}
	}

	private void OnLastMessageLoaded(string data)
	{
		_lastMessage = data;
	}

	
	private void OnRegistrationReviced(string regId)
	{
		_registrationId = regId;
		Debug.Log("OnRegistrationReviced"+regId);		
		SetPushToken(regId);
	}
	
	private void OnRegistrationFailed()
	{
		Debug.Log("lastMessage");
	}


	public void SetPushToken(string pushtoken)
	{
		 
		Debug.Log("SetPushToken Renneza == "+pushtoken);
		UserInfo.Instance.SetPushToken(pushtoken);
	}
}
