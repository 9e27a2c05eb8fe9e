// Stand-in for the AdColony plugin: a video is always available and finishes as soon as it is shown.
using UnityEngine;

public static class AdColony
{
	// Set when a rewarded (V4VC) video has been watched; AdManager reads and clears it.
	public static bool m_bAdcolonyComplete;

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return true;
	}

	public static bool ShowVideoAd(string zoneId)
	{
		EngineHost.Output("ad: adcolony shown");
		return true;
	}

	public static bool ShowV4VC(bool popup, string zoneId)
	{
		EngineHost.Output("ad: adcolony shown");
		m_bAdcolonyComplete = true;
		return true;
	}
}
