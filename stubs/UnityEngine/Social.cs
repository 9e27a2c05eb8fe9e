// Stand-in for Unity's Social API: the local user signs in at once as GAME_PLAYER_ID; achievements are recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static List<string> ReportedAchievements = new List<string>();
		static ISocialPlatform s_active;

		public static ISocialPlatform Active
		{
			get { if (s_active == null) s_active = new LocalPlatform(); return s_active; }
			set { s_active = value; }
		}
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		internal static void Reset()
		{
			ReportedAchievements.Clear();
			s_active = null;
		}

		class LocalPlatform : ISocialPlatform
		{
			LocalUser m_user = new LocalUser();
			public ILocalUser localUser { get { return m_user; } }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback)
			{
				ReportedAchievements.Add(achievementID);
				EngineHost.Output("achievement: " + achievementID);
				if (callback != null) callback(true);
			}
			public void ShowAchievementsUI() { EngineHost.Output("achievements: " + string.Join(", ", ReportedAchievements.ToArray())); }
			public void Authenticate(ILocalUser user, Action<bool> callback) { user.Authenticate(callback); }
		}

		class LocalUser : ILocalUser
		{
			bool m_authenticated;
			string m_id = "0";
			public string id { get { return m_id; } }
			public string userName { get { return m_authenticated ? m_id : "Lerpz"; } }
			public bool authenticated { get { return m_authenticated; } }
			public bool underage { get { return false; } }
			/// <summary>
			/// Always succeeds at once, where Unity's platforms may fail or answer later.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				string player = Environment.GetEnvironmentVariable("GAME_PLAYER_ID");
				m_id = string.IsNullOrEmpty(player) ? "player1" : player;
				m_authenticated = true;
				if (callback != null) callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void Authenticate(ILocalUser user, Action<bool> callback);
	}
}
