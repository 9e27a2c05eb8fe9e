// Stand-in for the Vungle plugin: an ad is always available and finishes as soon as it is shown.
using UnityEngine;

public static class Vungle
{
	// Set when an ad has been watched; AdManager reads and clears it.
	public static bool m_bVungleComplete;

	public static void init(string androidAppId, string iosAppId)
	{
	}

	public static bool isAdvertAvailable()
	{
		return true;
	}

	public static void playAd(bool incentivized, string user, int orientation = 0)
	{
		EngineHost.Output("ad: vungle shown");
		m_bVungleComplete = true;
	}
}
