// The rules of the project's shared classes that the jobs rest on (issue 3).
using System;
using UnityEngine;
using Xunit;

public class SharedTests
{
	[Fact]
	public void ProbabilityNeverAtZeroAlwaysAtHundred()
	{
		for (int i = 0; i < 500; i++)
		{
			Assert.False(Global.bProbability(0));
			Assert.True(Global.bProbability(100));
		}
	}

	[Fact]
	public void RequestsGoToTheSettingsServerWithTheLoginParameters()
	{
		Session s = new Session();
		s.Do("button 15", "wait 3");
		UserInfo u = UserInfo.Instance;
		Assert.Equal(Environment.GetEnvironmentVariable("GAME_SERVER_URL"), u.GetServerURL());
		Assert.Equal("LoginKey=" + u.GetLoginKey(), u.GetLoginKeyParam());
		Assert.Equal("UserCode=" + u.GetUserCode(), u.GetUserCodeParam());
		Assert.Equal("LanguageID=2", u.LanguageID());
		// Encoded with the rotated key: the server accepts CommonInfo and hands the next key.
		string key = u.GetLoginKey();
		WebLink_Store.Instance.CommonInfo();
		Assert.Equal("yes", u.m_packet_CommonInfo.success);
		Assert.NotEqual(key, u.GetLoginKey());
		Assert.Equal(10000, u.MY_GOLD);
	}
}
