/*
 * Sets up the intro scene. Awake sets the region, frame rate and sleep options. Start keeps the
 * shared managers and sound objects alive across scene loads, starts repeating enemy waves and
 * signs in to the Play Games platform. When sign-in and the server login check both succeed, the
 * title is shown, and a language-specific web page opens if today's day of month differs from
 * WEBVIEW_SAVE_DAY. Every 3 seconds SetStartWave spawns 3 or 4 enemies, using SetNotDuplicationInt
 * and the shared RandInt and RandValue state to avoid reusing spawn points within a wave.
 */
using UnityEngine;
using System.Collections;
using System;

public class IntroManager : MonoBehaviour {

	public GameObject g_Global;
	public GameObject g_RankManager;
	public GameObject g_UiRank;
	public GameObject g_BGMSOUND;
	public GameObject[] oEnemy = new GameObject[2];
	/// <summary>
	/// Holds spawn points indexed 0 to 27, the range SetStartWave draws from.
	/// </summary>
	public GameObject[] EResPawn = new GameObject[28]; 
	public GameObject g_EFFSOUND_01;
	public GameObject g_EFFSOUND_02;
	public GameObject g_EFFSOUND_03;
	public GameObject g_EFFSOUND_04;
	public GameObject g_EFFSOUND_05;
	public GameObject g_EFFSOUND_06;
	public GameObject g_EFFSOUND_07;
	public GameObject g_EFFSOUND_08;
	public GameObject g_Title;

	public BGM_Sound _bgm_Sound;

	private int CurrentDay;

	private int RandInt;	
	private ArrayList RandValue = new ArrayList();

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, and days of the month run from 1 to 31, so
	/// before any save the web view check always passes.
	/// </summary>
	public static int   WEBVIEW_SAVE_DAY{
		get{return PlayerPrefs.GetInt ("WEBVIEW_SAVE_DAY");}
		set{PlayerPrefs.SetInt("WEBVIEW_SAVE_DAY", value);}
	}
	public UILabel lbl_TextLog;
	void Awake () {
		UserInfo.Instance.MY_REGION = Application.systemLanguage.ToString();
		UserInfo.Instance.SetLanguageID();
		Debug.Log ("My Region Is = " + UserInfo.Instance.MY_REGION);
		// targetFrameRate only takes effect while vSync is off, which is why vSyncCount is zeroed
		// first.
		QualitySettings.vSyncCount = 0;  //동기화 옵셥  24프레임 이상에서 설정 필요
		Application.targetFrameRate = 30;//원하는 프레임 수치 설정
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//슬립모드 전혀 사용않함 
		Application.runInBackground = true;

		CurrentDay = System.DateTime.Now.Day;
	}

	void Start(){
		AndroidManager.Instance.CallUUID();
		BGM_Sound.Instance.SOUNDPLAY_BGM("Bgm"); // BGM 실행 
		RandValue.Clear();
		InvokeRepeating("SetStartWave", 2, 3);
		DontDestroyOnLoad(g_Global);
		DontDestroyOnLoad(g_RankManager);
		DontDestroyOnLoad(g_UiRank);
		DontDestroyOnLoad(g_BGMSOUND); 
		DontDestroyOnLoad(g_EFFSOUND_01); 
		DontDestroyOnLoad(g_EFFSOUND_02);
		DontDestroyOnLoad(g_EFFSOUND_03); 
		DontDestroyOnLoad(g_EFFSOUND_04); 
		DontDestroyOnLoad(g_EFFSOUND_05); 
		DontDestroyOnLoad(g_EFFSOUND_06); 
		DontDestroyOnLoad(g_EFFSOUND_07); 
		DontDestroyOnLoad(g_EFFSOUND_08); 

		try {
			// Enable debugging output (recommended)
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;			
			// Activate the Google Play Games platform
			GooglePlayGames.PlayGamesPlatform.Activate();			
		}catch (Exception e) {
			Debug.Log ("GoogleLogin Err = " + e);
		}	
				
		lbl_TextLog.text = "[Temp] Loading..";
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log ("Authentication successful");	
				lbl_TextLog.text = "[Temp] GoogleLogin Success..[" + Social.localUser.userName + "]님";		
				UserInfo.Instance.GOOGLE_ID = Social.localUser.id;
				if(WebLink_Account.Instance.LoginChk()){
					lbl_TextLog.text = "[Temp] ServerLogin Success...UserCode: " + UserInfo.Instance.GetUserCode();	
					g_Title.SetActive(true);

					if(CurrentDay != WEBVIEW_SAVE_DAY  && GameObject.Find("WebView") != null)
					{
						string url = string.Empty;
						SampleWebView _SampleWebView = GameObject.Find("WebView").GetComponent<SampleWebView>(); 
						if(UserInfo.Instance.MY_REGION.Equals(NGUI_Enum_Cs.LANGUAGE_TYPE.Korean.ToString())){ 
							url = UserInfo.Instance.GetServerViewURL()+"InfiniteBlitz/kor/index.asp";
						}else{ 
							url = UserInfo.Instance.GetServerViewURL()+"InfiniteBlitz/eng/index.asp";
						} 

						_SampleWebView.WebViewShow(url, 16.2f, 4.1f, 16f, 15.1f); 
					}
				}
			}
			else {
				Debug.Log ("Authentication failed");
			}
		});
	}

	private void SetStartWave(){
	
		// Random.Range(3, 5) yields 3 or 4 enemies. RandValue is cleared after the loop, so spawn
		// points are kept distinct only within one wave.
		int rand = UnityEngine.Random.Range(3, 5); 
		for(int i = 0; i < rand; i++) 
		{
			SetNotDuplicationInt(0,28);
			int randEnum = UnityEngine.Random.Range(0,2);
			// RandInt is read right after SetNotDuplicationInt sets it and is passed by value. The
			// coroutine's one-second delay therefore never sees later picks.
			StartCoroutine(StartEnemyMake(RandInt,randEnum));	
		}	
		RandValue.Clear();
	}

	IEnumerator StartEnemyMake(int Index,int EIndex)
	{		
		yield return new WaitForSeconds(1.0f);
		GameObject CurrentEnum = (GameObject)Instantiate(oEnemy[EIndex]);
		CurrentEnum.transform.parent = transform;
		CurrentEnum.transform.localEulerAngles = EResPawn[Index].transform.localEulerAngles;
		CurrentEnum.transform.localPosition = EResPawn[Index].transform.localPosition;
		CurrentEnum.transform.localScale = new Vector3(1,1,1);
		CurrentEnum.GetComponent<Enemy>().EnemySpeed = 2.0f;
	}

	void SetNotDuplicationInt(int min,int max)
	{		
		RandInt = 0;
		bool bEscape = true;
		int iRand = UnityEngine.Random.Range(min,max); 

		if(RandValue.Count > 0)
		{
			for(int i =0; i < RandValue.Count;i++)
			{
				if(iRand == (int)RandValue[i])
				{
					// Retries by recursion; the returning outer call skips its own add because
					// bEscape is false, and RandInt keeps the inner result.
					SetNotDuplicationInt(min,max);
					bEscape = false;
					break;
				}
			}
		}
		if(bEscape){
			// Reserves the chosen index together with its pair partner: picking 6 also adds 7, and
			// picking 7 adds 6, so 6 and 7 are never both used in one wave. With 14 pairs and at
			// most 4 picks, the retries always find a free index.
			if(iRand%2 == 0){
				RandValue.Add(iRand + 1);
			}else{
				RandValue.Add(iRand - 1);

			}
			RandValue.Add(iRand);
					
			RandInt = iRand;
		}
	}
}
