// Stand-in for the Google Play Games plugin's PlayGamesPlatform: a social platform that passes every call to the engine's own (local sign-in).
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform sInstance;

		public static bool DebugLogEnabled;

		// The platform that was active before this one took over.
		ISocialPlatform mBase;

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new PlayGamesPlatform();
				return sInstance;
			}
		}

		public static PlayGamesPlatform Activate()
		{
			if (Social.Active != Instance)
			{
				sInstance.mBase = Social.Active;
				Social.Active = sInstance;
			}
			return sInstance;
		}

		public ILocalUser localUser
		{
			get { return mBase.localUser; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			mBase.ReportProgress(achievementID, progress, callback);
		}

		public void ShowAchievementsUI()
		{
			mBase.ShowAchievementsUI();
		}

		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			mBase.Authenticate(user, callback);
		}
	}
}
