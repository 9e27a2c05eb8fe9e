// Stand-in for the Unity Ads SDK's ShowResult.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
