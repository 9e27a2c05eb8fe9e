// Stand-in for the Unity Ads SDK's UnityAds class, with the project's flag that a rewarded video was watched.
namespace UnityEngine.Advertisements
{
	public static class UnityAds
	{
		public static bool m_bUnityAdsComplete;
	}
}
