// Stand-in for the Google Play Games plugin (sign-in and achievements; the service is not rebuilt):
// sign-in succeeds, each achievement report is recorded and printed, and the achievements screen
// prints what was unlocked in this run.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		static PlayGamesPlatform instance;
		readonly List<string> unlocked = new List<string>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		/// <summary>Makes the platform once; later scenes find it signed in, as on the phone.</summary>
		public static void InitializeInstance (PlayGamesClientConfiguration configuration) {
			if (instance == null) instance = new PlayGamesPlatform();
		}

		/// <summary>Makes it the platform that Social's calls go to.</summary>
		public static PlayGamesPlatform Activate () {
			Social.Active = instance;
			return instance;
		}

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (progress >= 100 && !unlocked.Contains(achievementID)) unlocked.Add(achievementID);
			Debug.Log("Play Games: progress " + progress + " reported for " + achievementID);
			callback(true);
		}

		public void ShowAchievementsUI () {
			Debug.Log("Play Games: achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
		}
	}
}

namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build () { return new PlayGamesClientConfiguration(); }
		}
	}

	// Named only by the plugin's interface files in src/: declared, empty.
	public enum CommonStatusCodes { }
	public enum Gravity { }
}

namespace GooglePlayGames.Native.PInvoke {
	// Named only by the plugin's interface files in src/: declared, empty.
	public class PlatformConfiguration { }
}
