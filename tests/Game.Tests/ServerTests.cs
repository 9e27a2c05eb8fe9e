// The account requests and a purchase against the stand-in server started in-process (issue 4).
using UnityEngine;
using Xunit;

public class ServerTests
{
	[Fact]
	public void LoginGivesKeyCodeAndNoNicknameYet()
	{
		Session s = new Session();
		s.Do("button 15", "wait 3");
		UserInfo u = UserInfo.Instance;
		Assert.Equal("yes", u.m_packet_LoginChk.success);
		Assert.Null(u.MY_NICKNAME);
		Assert.True(u.m_packet_LoginChk.m_iUnityAdsRemainDailyCnt > 0);
		string code = u.GetUserCode();
		Assert.True(WebLink_Account.Instance.LoginChk());
		Assert.Equal(code, u.GetUserCode());
	}

	[Fact]
	public void NicknameAcceptedOnceAndEmptyRefused()
	{
		Session s = new Session();
		s.Do("button 15", "wait 3");
		UserInfo u = UserInfo.Instance;
		u.m_packet_RegNickName.input_NickName = string.Empty;
		Assert.False(WebLink_Account.Instance.RegNickName());
		Assert.Null(u.MY_NICKNAME);
		string name = "N" + s.PlayerId.Substring(0, 8);
		u.m_packet_RegNickName.input_NickName = name;
		Assert.True(WebLink_Account.Instance.RegNickName());
		Assert.Equal(name, u.MY_NICKNAME);
	}

	[Fact]
	public void StorePaidPurchaseCreditsCubesOncePerOrder()
	{
		Session s = new Session();
		s.Do("button 15", "wait 3");
		WebLink_Store.Instance.CommonInfo();
		int cubes = UserInfo.Instance.MY_CUBE;
		s.Do("wait 1"); // the client drops a repeat of one request within 0.3 s
		// Nothing pays here: only the store's callback, which this test stands for, credits cubes.
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_10 + ",order-" + s.PlayerId + ",nsd");
		Assert.Equal("yes", UserInfo.Instance.m_packet_InApp.success);
		Assert.Equal(cubes + 10, UserInfo.Instance.MY_CUBE);
		s.Do("wait 1");
		AndroidManager.Instance.CallbackProvideContent(ShopManager.INAPP_CODE_CUBE_10 + ",order-" + s.PlayerId + ",nsd");
		Assert.NotEqual("yes", UserInfo.Instance.m_packet_InApp.success);
		s.Do("wait 1");
		WebLink_Store.Instance.CommonInfo();
		Assert.Equal(cubes + 10, UserInfo.Instance.MY_CUBE);
	}
}
