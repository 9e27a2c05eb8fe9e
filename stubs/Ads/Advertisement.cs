// Stand-in for the Unity Ads SDK's Advertisement: an ad is always ready and finishes as soon as it is shown.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool allowPrecache;
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string appId, bool testMode = false)
		{
			isInitialized = true;
		}

		public static bool isReady(string zoneId = null)
		{
			return true;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			EngineHost.Output("ad: unityads shown");
			UnityAds.m_bUnityAdsComplete = true;
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
