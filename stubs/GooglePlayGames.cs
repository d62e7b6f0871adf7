// Stand-in for the Google Play Games sign-in SDK: it becomes Social.Active and its sign-in always
// answers false (not signed in); no service is reached.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;

		public ILocalUser localUser { get; } = new BasicApi.LocalUser();

		public static PlayGamesPlatform Activate() {
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class LocalUser : ILocalUser {
		public void Authenticate(Action<bool> callback) {
			Debug.Log("Play Games: sign-in refused (stand-in)");
			callback(false);
		}
	}
}
