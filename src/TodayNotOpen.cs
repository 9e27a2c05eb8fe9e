/*
 * Each click toggles a check mark. Checking stores today's day of the month in
 * IntroManager.WEBVIEW_SAVE_DAY, and unchecking sets it to -1.
 */
using UnityEngine;

public class TodayNotOpen : MonoBehaviour 
{
	bool bClickFlag = false;

	public GameObject g_Check;

	void OnClick()
	{
		SetClick();
	}

	void SetClick()
	{
		if(!bClickFlag)
		{
			TodayCheckEnable();
		}
		else
		{
			TodayCheckDisable();
		}
	}

	void TodayCheckEnable()
	{
		bClickFlag = true;
		g_Check.SetActive(true);
		IntroManager.WEBVIEW_SAVE_DAY = System.DateTime.Now.Day;
	}

	void TodayCheckDisable()
	{
		bClickFlag = false;
		g_Check.SetActive(false);
		IntroManager.WEBVIEW_SAVE_DAY = -1;
	}
}
