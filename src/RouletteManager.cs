/*
 * Drives a reward wheel that spins, brakes and lands in the slice of a reward index supplied by
 * the game server. InitRoulett fills availability labels and bigpot indicators. StartRoulette
 * picks the reward type, requests the reward and sets START, and StopRoulette switches to
 * STOP_READY after fRotTime. RotRoulett then brakes the wheel each frame until it settles in the
 * target slice, and RouletteStopChk finishes the round. t_Roulette and g_StartBTN are shared by
 * all of these and are set by the two Change methods.
 */
using UnityEngine;
using System.Collections;

public class RouletteManager : MonoBehaviour {
	
	enum E_RoulettType
	{
		LOGIN = 0,
		GAMEPLAY,
		BIGPOT,		
	}
	
	private const int MAX_BIGPOT_COUNT			= 10;
	
	public enum E_RouletteState
	{
		STOP = 0,
		START,
		STOP_READY
	}
	
	public GameObject[] g_BigpotCountImg	= new GameObject[MAX_BIGPOT_COUNT];
	
	public	E_RouletteState	e_rouletteState;
	
	public GameObject g_Panel_RoulettDefault;
	public GameObject g_Panel_RoulettBigpot;
	public GameObject g_Roulette_Default;
	public GameObject g_Roulette_Bigpot;
	public GameObject g_StartBTN_Default;
	public GameObject g_StartBTN_Bigpot;
	
	public GameObject g_BigpotEffect;
	
	private GameObject	g_Roulette;
	private GameObject	g_StartBTN;
	
	public	UILabel	lbl_TempInfo;
	public UILabel	lbl_IsFlagLoginPlay;
	public UILabel	lbl_IsFlagGamePlay;
	
	public	float	fRotTime;
	public	float	fRotForce;
	public	float	fBreakForce;
	Transform	t_Roulette;

	private int		LastRandForce;
	private int		RewardIndex;
	
	private	int		Login_PlayCount;
	private	int		GamePlay_PlayCount;
	private int		Bigpot_PlayCount;
	
	private int		CurrentTimeHour;
	private int		CurrentTimeMin;
	private int		CurrentTimeSec;
	
	private bool	bStopFlag;
	
	private float LastForce = 90f;
	
	public System.TimeSpan ts;
	public System.DateTime RealTime_Seconds;
	
	/// <summary>
	/// Maps a reward index to a 45-degree slice of the z angle (1: 0–45, 3: 45–90, 2: 90–135, 6:
	/// 135–180, 4: 180–225, 8: 225–270, 5: 270–315, 7: 315–360); bounds are strict, so a boundary
	/// angle or any other index returns false.
	/// </summary>
	bool GetRotateResult(int _index)
	{
		float fBaseAngle = t_Roulette.localEulerAngles.z;
		
		switch(_index)
		{
		case 1:
			if(fBaseAngle > 00f && fBaseAngle < 045f) return true;
			break;
		case 3:
			if(fBaseAngle > 45f && fBaseAngle < 090f) return true;
			break;
		case 2:
			if(fBaseAngle > 90f && fBaseAngle < 135f) return true;
			break;
		case 6:
			if(fBaseAngle > 135f && fBaseAngle < 180f) return true;
			break;
		case 4:
			if(fBaseAngle > 180f && fBaseAngle < 225f) return true;
			break;
		case 8:
			if(fBaseAngle > 225f && fBaseAngle < 270f) return true;
			break;
		case 5:
			if(fBaseAngle > 270f && fBaseAngle < 315f) return true;
			break;
		case 7:
			if(fBaseAngle > 315f && fBaseAngle < 360f) return true;
			break;
		}
		return false;
	}
	
	/// <summary>
	/// Used only after GetRotateResult matches, so true means the angle is in the top 10 degrees of
	/// the slice, the part just entered since the wheel turns toward lower angles.
	/// </summary>
	bool ReRotateChk(int _index)
	{
		float fBaseAngle = t_Roulette.localEulerAngles.z;

		switch(_index)
		{
		case 1:
			if(fBaseAngle > 035f) return true;
			break;
		case 3:
			if(fBaseAngle > 080f) return true;
			break;
		case 2:
			if(fBaseAngle > 125f) return true;
			break;
		case 6:
			if(fBaseAngle > 170f) return true;
			break;
		case 4:
			if(fBaseAngle > 215f) return true;
			break;
		case 8:
			if(fBaseAngle > 260f) return true;
			break;
		case 5:
			if(fBaseAngle > 305f) return true;
			break;
		case 7:
			if(fBaseAngle > 350f) return true;
			break;
		}
		return false;
	}

	
	#region MonoBehaviour Methods
	
	void Start () 
	{
		e_rouletteState = E_RouletteState.STOP;
		ChangeDefaultRoulette();
	}
	
	// Update is called once per frame
	void Update () {
		
		RotRoulett();
		updateRemainTimer();	

		if(Input.GetMouseButtonDown(1))
		{
			
		}
		
		if(Input.GetMouseButtonUp(1))
		{
			
		}
	}
	
	void OnEnable()
	{
		InitRoulett();
	}
	
	#endregion
	
	#region Private Methods
	
	public void InitRoulett()
	{

		// The three counts are read from the reward-check packet right after the request, and the
		// labels below reflect what that packet holds at this point.
		WebLink_Game.Instance.CheckRewardGift();
		
		Login_PlayCount		= UserInfo.Instance.m_packet_CheckRewardGift.AvailLogin;
		GamePlay_PlayCount	= UserInfo.Instance.m_packet_CheckRewardGift.AvailGame;
		Bigpot_PlayCount	= UserInfo.Instance.m_packet_CheckRewardGift.AvailBigpot;
		
		if(Login_PlayCount >= 1) lbl_IsFlagLoginPlay.text	= Cs_Localization.Instance.GetText(228) + " : " + Login_PlayCount + " " + Cs_Localization.Instance.GetText(230);
		if(GamePlay_PlayCount >= 1)
		{
		
			// The game-play spin counts as available only once ROULETTE_GAMEPLAY_COUNT reaches 10,
			// so the label shows 1 or 0 plus progress such as "(7/10)".
			if(Global.ROULETTE_GAMEPLAY_COUNT == MAX_BIGPOT_COUNT)
			lbl_IsFlagGamePlay.text	= Cs_Localization.Instance.GetText(229) + " : 1 " + Cs_Localization.Instance.GetText(230) + "(" + Global.ROULETTE_GAMEPLAY_COUNT + "/10)";
			else
			lbl_IsFlagGamePlay.text	= Cs_Localization.Instance.GetText(229) + " : 0 " + Cs_Localization.Instance.GetText(230) + "(" + Global.ROULETTE_GAMEPLAY_COUNT + "/10)";

		
		}
		
		for(int index = 0; index < MAX_BIGPOT_COUNT; index++)
		{
			if(g_BigpotCountImg[index] != null) g_BigpotCountImg[index].SetActive(false);
		}

		// Clamped and written back so at most 10 indicators light; all are hidden first so a
		// smaller count leaves none stale.
		if(UserInfo.Instance.m_packet_CheckRewardGift.BigpotCnt >= MAX_BIGPOT_COUNT) UserInfo.Instance.m_packet_CheckRewardGift.BigpotCnt = MAX_BIGPOT_COUNT;
		for(int index = 0; index < UserInfo.Instance.m_packet_CheckRewardGift.BigpotCnt; index++)
		{
			if(g_BigpotCountImg[index] != null) g_BigpotCountImg[index].SetActive(true);
		}

		fRotForce = 1080f;
		bStopFlag = false;
	}
	
	void RotRoulett()
	{
		if(e_rouletteState == E_RouletteState.START || e_rouletteState == E_RouletteState.STOP_READY)
		{
			// The wheel turns toward lower z angles at fRotForce degrees per second; in START it
			// never slows.
			t_Roulette.localEulerAngles -= new Vector3(0,0,fRotForce * Time.deltaTime);
			
			if(e_rouletteState == E_RouletteState.STOP_READY)
			{
				if(fRotForce > 0f)
				{
					// Above 315 deg/s fBreakForce does the braking; below it the wheel slows at 90
					// deg/s until it is inside the reward's slice.
					if(fRotForce < 45f * 7f)
					{
						if(GetRotateResult(RewardIndex))
						{
							// On the first frame inside the slice, a wheel near the upper edge
							// gets 30 deg/s to coast deeper, otherwise it stops; the end-of-round
							// coroutine starts once here.
							if(!bStopFlag)
							{
								bStopFlag	=	true;
								if(ReRotateChk(RewardIndex))
								{
									fRotForce = 30f;
								}
								else 
								{
									fRotForce = 000f;
								}
								StartCoroutine(RouletteStopChk(1.9f));
							}
							
							// Coasting from 30 deg/s at 23 to 49 deg/s² covers about 9 to 20
							// degrees, ending well inside the slice.
							fRotForce -= LastRandForce * Time.deltaTime;
							if(fRotForce <= 0f)
							{
								e_rouletteState = E_RouletteState.STOP;
							}
						}
						else
						{
							fRotForce -= LastForce * Time.deltaTime;
						}
					}
					else
					{
						fRotForce -= fBreakForce * Time.deltaTime;
					}
				}
				else
				{
					e_rouletteState = E_RouletteState.STOP;
				}
			}
		}
		else
		{
		}
	}

	public void StartRoulette(int type)
	{
		if(Login_PlayCount <= 0 && GamePlay_PlayCount <= 0 && Bigpot_PlayCount <= 0) return;
		// Type 1 uses a login spin when one remains, otherwise a game-play spin only after 10
		// games, resetting that counter; any other type requests a bigpot spin.
		if(type == 1)
		{
			if(Login_PlayCount >= 1) UserInfo.Instance.m_packet_RewardGift.input_RewardType = (int)E_RoulettType.LOGIN;
			else
			{
				if(Global.ROULETTE_GAMEPLAY_COUNT < MAX_BIGPOT_COUNT) return;
				else {
					Global.ROULETTE_GAMEPLAY_COUNT = 0;
					UserInfo.Instance.m_packet_RewardGift.input_RewardType = (int)E_RoulettType.GAMEPLAY;
				}
			}
		}
		else UserInfo.Instance.m_packet_RewardGift.input_RewardType = (int)E_RoulettType.BIGPOT;
		// RewardIndex is read only after this request, and InitRoulett resets spin speed and stop
		// flag before START.
		WebLink_Game.Instance.RewardGift();
		
		StartCoroutine(RouletteRollSoundLoop());
		InitRoulett();
		RewardIndex		= UserInfo.Instance.m_packet_RewardGift.RewardIndex;
		LastRandForce	= Random.Range(23,50);
		// The button stays disabled until RouletteStopChk re-enables it 1.9 s after the wheel
		// lands.
		Utility.ButtonDisable(g_StartBTN);
		
		e_rouletteState	= E_RouletteState.START;
		StartCoroutine(StopRoulette(fRotTime));
	}
	
	IEnumerator StopRoulette(float time)
	{
		yield return new WaitForSeconds(time);
		e_rouletteState	= E_RouletteState.STOP_READY;
	}
	
	IEnumerator RouletteStopChk(float delay)
	{
		yield return new WaitForSeconds(delay);
		// After landing, the round re-enables the button and refreshes counts, then shows the
		// result popup and the bigpot wheel if a bigpot spin remains, else the default one.
		Utility.ButtonEnable(g_StartBTN);
		InitRoulett();
		
		WebLink_Store.Instance.CommonInfo();
		PopupManager.Instance.ShowPopup(133, false);
		Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("roulette_result");
		if(UserInfo.Instance.m_packet_CheckRewardGift.AvailBigpot >= 1)
		{
			ChangeBigpotRoulette();
		}
		else
		{
			ChangeDefaultRoulette();
		}
	}
	
	void updateRemainTimer()
	{
		int oneday_s = (24 * 60 *60);
		
		CurrentTimeHour	= System.DateTime.Now.Hour;
		CurrentTimeMin	= System.DateTime.Now.Minute;
		CurrentTimeSec	= System.DateTime.Now.Second;
		
		ts = RealTime_Seconds.Subtract(System.DateTime.Now);
		
		int time_hour 	= CurrentTimeHour * 60 * 60;
		int time_min	= CurrentTimeMin * 60;
		int time_sec	= CurrentTimeSec;
		int current_s = (time_hour + time_min + time_sec);
		
		// Next midnight: at 22:30:15, current_s is 81015, so it lies 86400 - 81015 = 5385 s ahead,
		// shown as 01:29:45 on the next frame.
		RealTime_Seconds = System.DateTime.Now.AddSeconds(oneday_s - current_s);
		
		
		if(Login_PlayCount <= 0)
		{
		lbl_IsFlagLoginPlay.text = Cs_Localization.Instance.GetText(228) + " : " + ts.Hours.ToString("D2") 		+ ":" + 
																	ts.Minutes.ToString("D2") 		+ ":" + 
																	ts.Seconds.ToString("D2") 		+ " " + 
																	Cs_Localization.Instance.GetText(231);
		}
		if(GamePlay_PlayCount <= 0)
		{
		lbl_IsFlagGamePlay.text = Cs_Localization.Instance.GetText(229) + " : " + ts.Hours.ToString("D2") 		+ ":" + 
																	ts.Minutes.ToString("D2") 		+ ":" + 
																	ts.Seconds.ToString("D2") 		+ " " + 
																	Cs_Localization.Instance.GetText(231);
		}
	}
	
	IEnumerator RouletteRollSoundLoop()
	{
		int loopCnt = 37;
		float loopDelay = 0.1f;
		for(int i = 0; i < loopCnt; i++)
		{
			yield return new WaitForSeconds(loopDelay);
			Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("roulette_roll");
		}
	}
	
	void ChangeBigpotRoulette()
	{
		g_BigpotEffect.SetActive(true);
		
		// The hidden panel is reset to 0.4 scale so its next appearance animates again from 0.4 up
		// to 0.9.
		g_Panel_RoulettDefault.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		g_Panel_RoulettDefault.SetActive(false);

		g_Panel_RoulettBigpot.SetActive(true);
		iTween.ScaleTo(g_Panel_RoulettBigpot, iTween.Hash("x", 0.9f, "y", 0.9f,"easeType", "easeOutExpo", "loopType", "once", "time", 0.5, "delay", 0, "Islocal", true,
			"oncomplete", string.Empty, "oncompletetarget", this.gameObject));
		
		g_Roulette = g_Roulette_Bigpot;
		t_Roulette = g_Roulette.transform;
		
		g_StartBTN = g_StartBTN_Bigpot;
	}
	
	void ChangeDefaultRoulette()
	{
		g_Panel_RoulettBigpot.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		g_Panel_RoulettBigpot.SetActive(false);
		
		g_Panel_RoulettDefault.SetActive(true);
		iTween.ScaleTo(g_Panel_RoulettDefault, iTween.Hash("x", 0.9f, "y", 0.9f,"easeType", "easeOutExpo", "loopType", "once", "time", 0.5, "delay", 0, "Islocal", true,
			"oncomplete", string.Empty, "oncompletetarget", this.gameObject));
		
		g_Roulette = g_Roulette_Default;
		t_Roulette = g_Roulette.transform;
		
		g_StartBTN = g_StartBTN_Default;
	}
	#endregion
}
