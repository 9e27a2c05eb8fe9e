// Jobs of the start (issue 5) through the player: prologue, intro login, daily notice; what the device keeps for the next start.
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void PrologueScrollsDragsAndNextLoadsIntro()
	{
		Session s = new Session();
		// The text is read before any wait, so y0 is its start; one second of scrolling must lift
		// it by more than 20 units.
		Transform text = GameObject.Find("PrologueManager/Prologue_Text").transform;
		float y0 = text.localPosition.y;
		s.Do("wait 1");
		Assert.True(text.localPosition.y > y0 + 20f);
		float y1 = text.localPosition.y;
		// A drag from screen y 300 up to 500 must lift the text more than 50 units beyond where
		// the scrolling left it.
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

		// The same PlayerId reopens the same prefs file, so the login must give back the same user
		// code.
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
		// The "today" button keeps the day of the month, which the next start compares against to
		// skip the notice.
		Assert.Equal(System.DateTime.Now.Day, IntroManager.WEBVIEW_SAVE_DAY);
		Assert.Null(GameObject.Find("WebviewUI"));
		// Checks every line of the session, because the hide may print before the last Do began.
		Assert.Contains("webview: visible false", string.Join("\n", s.Lines));
	}

	[Fact]
	public void NextStartKeepsPrologueNoticeControlTypeAndGameCount()
	{
		Session s = new Session();
		s.Do("button 15", "wait 3", "click btn_today", "click btn_close", "button 10", "wait 2");
		s.Do("input Input_NickName Keep" + s.PlayerId.Substring(0, 6), "click btn_register", "click btn_type_03", "button 46", "click Panel_Single/btn_ok");
		// One play short of the review count, so the run that follows reaches it and the next
		// lobby shows ReviewUI.
		Global.GAME_PLAY_COUNT_CHECK = Global.m_iREVIEWCOUNT - 1;
		s.Do("button 11", "wait 4");
		Global.m_gCurrentCharacter.GetComponent<Character>().PlayerHit(100000);
		s.Do("wait 2.5", "button 41", "wait 2.5");

		Session again = new Session(s.PlayerId);
		again.Do("wait 3");
		// No button 15 is pressed, yet the scene is the intro: the kept PROLOGUE flag skips the
		// prologue.
		Assert.Equal("intro", EngineHost.LoadedScene);
		Assert.DoesNotContain("webview: load", string.Join("\n", again.Lines));
		again.Do("button 10", "wait 2");
		Assert.Null(GameObject.Find("OptionControlUI/Camera_Operation"));
		Assert.NotNull(GameObject.Find("ReviewUI"));
		again.Do("button 11", "wait 4");
		// The control type chosen with btn_type_03 is kept, so only the right pad appears.
		Assert.NotNull(GameObject.Find("OperationPad_RIGHT"));
		Assert.Null(GameObject.Find("OperationPad_LEFT"));
	}
}
