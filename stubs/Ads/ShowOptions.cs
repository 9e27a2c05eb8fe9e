// Stand-in for the Unity Ads SDK's ShowOptions.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}
}
