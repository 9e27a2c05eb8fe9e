// Jobs of the start (issue 5) through the player: prologue, intro login, daily notice.
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void PrologueScrollsDragsAndNextLoadsIntro()
	{
		Session s = new Session();
		Transform text = GameObject.Find("PrologueManager/Prologue_Text").transform;
		float y0 = text.localPosition.y;
		s.Do("wait 1");
		Assert.True(text.localPosition.y > y0 + 20f);
		float y1 = text.localPosition.y;
		s.Do("drag 640 300 640 500");
		Assert.True(text.localPosition.y > y1 + 50f);
		s.Do("button 15", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("PROLOGUE"));
		Assert.Equal("Intro", EngineHost.LoadedScene);
	}

	[Fact]
	public void IntroLogsInShowsTitleAndSameIdIsSameUser()
	{
		Session s = new Session();
		string shown = s.Do("button 15", "wait 3", "show");
		string code = UserInfo.Instance.GetUserCode();
		Assert.False(string.IsNullOrEmpty(code));
		Assert.Contains("Label_Log: [Temp] ServerLogin Success...UserCode: " + code, shown);
		Assert.True(GameObject.Find("Title") != null);
		Assert.Equal(16, UserInfo.Instance.GetLoginKey().Length);

		Session again = new Session(s.PlayerId);
		again.Do("button 15", "wait 3");
		Assert.Equal(code, UserInfo.Instance.GetUserCode());
	}

	[Fact]
	public void NoticeShowsOnceADayAndHides()
	{
		Session s = new Session();
		string shown = s.Do("button 15", "wait 3");
		Assert.Contains("webview: load " + UserInfo.Instance.GetServerViewURL(), shown);
		Assert.Contains("/eng/index.asp", shown);
		s.Do("click btn_today", "click btn_close");
		Assert.Equal(System.DateTime.Now.Day, IntroManager.WEBVIEW_SAVE_DAY);
		Assert.Null(GameObject.Find("WebviewUI"));
		Assert.Contains("webview: visible false", string.Join("\n", s.Lines));
	}
}
