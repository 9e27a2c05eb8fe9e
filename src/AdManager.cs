/*
 * Drives three video ad networks (Vungle, AdColony and Unity Ads) from one persistent singleton.
 * Start initializes them. ShowAds picks the first network that is ready and still has daily views
 * left, by the counts in UserInfo's login packet. It returns 1, 2 or 3 for that network, or 0 for
 * none. updateAdsSeuccess is polled afterwards: it checks each network's completion flag, reports
 * the reward to the server through WebLink_Game and shows popup 121.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {


	

	
	#region - 싱글턴 -
	
	/// <summary>
	/// Same singleton rule as the other managers: the first instance persists, and later duplicates
	/// destroy only their component.
	/// </summary>
	void Awake(){
		if(_instance == null){
			_instance = this;	
			DontDestroyOnLoad(gameObject);
		}else if(_instance!=this){
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy(this);
		}
	}
	static AdManager _instance;
	public static AdManager Instance	{
		get	{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(AdManager)) as AdManager;
				if(_instance == null){
					Debug.Log("AdManager Instance Create");
					_instance = new GameObject("AdManager").AddComponent<AdManager>();
				}
			}
			return _instance;

		}
	}



	#endregion
	// AdColony - 애드칼로니 App version
	public string appVersion = "1.0";
	
	// my app's ADC ID
	public string appId  = string.Empty;
	  
	// All of my zones
	public string zoneString = string.Empty;

	/// <summary>
	/// zoneString is set to one of these two zones by the ConfigureZoneString methods.
	/// </summary>
	private string ADCOLONY_ZONE_ID = "YOUR_ADCOLONY_ZONE_ID";
	private string ADCOLONY_ZONE_ID_V4VC = "YOUR_ADCOLONY_ZONE_ID_V4VC";


	void Start () {

		// Vungle
		InitVungle();

		// 애드칼로니
		ConfigureZoneString_V4VC();		
		// ConfigureZoneString_V4VC runs first so that appId and zoneString are filled in before
		// AdColony is configured with the V4VC zone.
		AdColony.Configure(appVersion, appId, zoneString);

		// UnityAds
		InitUniyAds();
		
	}

	// UnityAds
	private void InitUniyAds(){
		
		// Unity Ads is initialized only where the platform supports it; otherwise only a log line
		// is written.
		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		}else{
			Debug.Log("Platform not supported");
		}
	}

	public void ShowUnityAds(){
		
		// Shows the ad only when one is ready and does nothing otherwise. The result callback only
		// logs the outcome.
		if (Advertisement.isReady())
		{
			ShowOptions option = new ShowOptions();
			option.resultCallback = (result) =>{
				Debug.Log("Renneza .. "+result.ToString());
			};

			option.pause = true;
			Advertisement.Show("rewardedVideoZone",option);	

		}
	}



	// 애드칼로니
	public void ConfigureZoneString(){
		appId 		= "YOUR_ADCOLONY_APP_ID";
		zoneString = ADCOLONY_ZONE_ID;
	}
	/// <summary>
	/// Both configure methods set the same appId and differ only in the zone. Calling either one
	/// after Start changes only the zone the availability and show calls use, because Configure is
	/// not run again.
	/// </summary>
	public void ConfigureZoneString_V4VC(){
		appId 		= "YOUR_ADCOLONY_APP_ID";
		zoneString = ADCOLONY_ZONE_ID_V4VC;
	}


	public void ShowAdColony(){		

		if (AdColony.IsVideoAvailable(zoneString)) {
			Debug.Log(this.gameObject.name + " triggered playing a video ad.");
			AdColony.ShowVideoAd(zoneString);
			
		} else {		
			Debug.Log(this.gameObject.name + " tried to trigger playing an ad, but the video is not available yet."); 
		}
		
	}
	public void ShowAdColony_V4VC(){

		
		if (AdColony.IsVideoAvailable(zoneString)) {
			Debug.Log("Renneza triggered playing a video ad.= "+zoneString);
			AdColony.ShowV4VC(false,zoneString);		
		} else {      
			Debug.Log("Renneza triggered playing a video ad.NOTNOTNOT= "+zoneString); 
		}
		
	}

	private void OnVideoFinished(bool ad_was_shown){
		Debug.Log("On Video Finished");
	}




	#region - Vungle -
	private void InitVungle(){
		Vungle.init ("YOUR_VUNGLE_APP_ID", ""); //Vungle app id, known as "placement id" in the website 

	}

	public void ShowVungle(){
		// Plays a Vungle ad only when one is available; otherwise this does nothing.
		if(Vungle.isAdvertAvailable ())     //Check if video is ready
		{
			Vungle.playAd( false, "" );//Play the video
		}
	}
	#endregion






	// 광고 클릭 시, 광고 확인...
	public int ShowAds(int rewardType){	
		 
		// These values come from the login packet. Each RandNum sets how often a type-1 reward is
		// offered, and each RemainDailyCnt must be above zero for that network to be chosen.
		int AdColony_RandNum		= UserInfo.Instance.m_packet_LoginChk.m_iAdColonyRandNum;
		int AdColony_RemainDailyCnt	= UserInfo.Instance.m_packet_LoginChk.m_iAdColonyRemainDailyCnt;
		int AdColonyTodayCnt		= UserInfo.Instance.m_packet_RewardAdColony.RemainDailyCnt;

		int UnityAds_RandNum		= UserInfo.Instance.m_packet_LoginChk.m_iUnityAdsRandNum;
		int UnityAds_RemainDailyCnt	= UserInfo.Instance.m_packet_LoginChk.m_iUnityAdsRemainDailyCnt;
		int UnityAdsTodayCnt		= UserInfo.Instance.m_packet_RewardUnityAds.RemainDailyCnt;

		int Vungle_RandNum			= UserInfo.Instance.m_packet_LoginChk.m_iVungleRandNum;
		int Vungle_RemainDailyCnt	= UserInfo.Instance.m_packet_LoginChk.m_iVungleRemainDailyCnt;

		int VungleTodayCnt			= UserInfo.Instance.m_packet_RewardVungle.RemainDailyCnt;

		
		// The priority is AdColony, then Unity Ads, then Vungle. For rewardType 1 no ad is shown
		// here: the network code is returned only when Global.RESULT_COUNT is a multiple of
		// RandNum−1. For example, with RandNum 4, a RESULT_COUNT of 6 gives 6%3 = 0 and returns 1,
		// while 7 returns 0. RandNum must not be 1, because the divisor would then be zero.
		if(AdColony.IsVideoAvailable(zoneString) && AdColony_RemainDailyCnt > 0){
			// The reward type is stored before any ad plays, so it is already set when completion
			// is reported in updateAdsSeuccess.
			UserInfo.Instance.m_packet_RewardAdColony.input_RewardType = rewardType; // 애드칼로니는 뷰가 너무 긴 관계로 보상 타입을 그 자리에서 세팅함.
			if(rewardType == 1){
				if(Global.RESULT_COUNT%(AdColony_RandNum-1) == 0){
					return 1;
				}	
				return 0;
			}else{			
				AdColony.ShowV4VC(false,zoneString);
				return 1;
			}

		}else if(Advertisement.isReady() && UnityAds_RemainDailyCnt > 0){
			// This branch follows the same rule as the AdColony one and returns 2 for Unity Ads.
			UserInfo.Instance.m_packet_RewardUnityAds.input_RewardType = rewardType; // UnityAds는 뷰가 너무 긴 관계로 보상 타입을 그 자리에서 세팅함.
			if(rewardType == 1){
				if(Global.RESULT_COUNT%(UnityAds_RandNum-1) == 0){
					return 2;
				}	
				return 0;
			}else{			
				// This is the same show call as ShowUnityAds, made without a second readiness
				// check.
				ShowOptions option = new ShowOptions();
				option.resultCallback = (result) =>{
					Debug.Log("Renneza .. "+result.ToString());
				};
				
				option.pause = true;
				Advertisement.Show("rewardedVideoZone",option);	
				return 2;
			}
		}else if(Vungle.isAdvertAvailable() && Vungle_RemainDailyCnt > 0){
			// This branch follows the same rule again and returns 3 for Vungle.
			UserInfo.Instance.m_packet_RewardVungle.input_RewardType = rewardType;
			if(rewardType == 1){
				if(Global.RESULT_COUNT%(Vungle_RandNum-1) == 0){
					return 3;		
				}	
				return 0;
			}else{					
				Vungle.playAd( false, "" );//Play the video
				return 3;
			} 
		}
		// 0 means no network had a ready ad and daily views left.
		return 0;
	}

	// 광고 시청 완료 시..
	public void updateAdsSeuccess(){

		// Only one network is handled per call, in the same priority order. Each flag is cleared
		// first, so a completion is reported once. The remaining daily count is copied back into
		// the login packet after the request, so the next ShowAds sees the new count.
		if(AdColony.m_bAdcolonyComplete){
			AdColony.m_bAdcolonyComplete = false;
			RewardInfoReset();
			UserInfo.Instance.m_packet_RewardAdColony.input_ResultType = 2;
			WebLink_Game.Instance.RewardAdColony();
			PopupManager.Instance.ShowPopup(121,false);	
			UserInfo.Instance.m_packet_LoginChk.m_iAdColonyRemainDailyCnt = UserInfo.Instance.m_packet_RewardAdColony.RemainDailyCnt; //AdColony 남은 보상수 감소

		}
		else if(UnityAds.m_bUnityAdsComplete){
			UnityAds.m_bUnityAdsComplete = false;
			RewardInfoReset();
			UserInfo.Instance.m_packet_RewardUnityAds.input_ResultType = 2;
			WebLink_Game.Instance.RewardUnityAds();
			PopupManager.Instance.ShowPopup(121,false);
			UserInfo.Instance.m_packet_LoginChk.m_iUnityAdsRemainDailyCnt = UserInfo.Instance.m_packet_RewardUnityAds.RemainDailyCnt;			
		}
		else if(Vungle.m_bVungleComplete){
			Vungle.m_bVungleComplete = false;
			RewardInfoReset();
			UserInfo.Instance.m_packet_RewardVungle.input_ResultType = 2;
			WebLink_Game.Instance.RewardVungle();		
			PopupManager.Instance.ShowPopup(121,false);
			UserInfo.Instance.m_packet_LoginChk.m_iVungleRemainDailyCnt = UserInfo.Instance.m_packet_RewardVungle.RemainDailyCnt;
		}
	}

	/// <summary>
	/// Clears the reward id and value on all three reward packets, not only the packet of the
	/// network that finished.
	/// </summary>
	private void RewardInfoReset(){
		UserInfo.Instance.m_packet_RewardUnityAds.RewardID = 0;
		UserInfo.Instance.m_packet_RewardUnityAds.RewardValue = 0;

		UserInfo.Instance.m_packet_RewardAdColony.RewardID = 0;
		UserInfo.Instance.m_packet_RewardAdColony.RewardValue = 0;

		UserInfo.Instance.m_packet_RewardVungle.RewardID = 0;
		UserInfo.Instance.m_packet_RewardVungle.RewardValue = 0;
	}



}
