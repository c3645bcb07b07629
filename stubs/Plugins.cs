// Stand-ins for two outside services, not rebuilt: the Google Play Games plug-in (Prime31.PlayGameServices,
// a sign-in and leaderboard service) and the Adbrix analytics plug-in (IgaworksUnityPluginAOS.Adbrix).
// Each prints the call with its values and does nothing more.
using System;

namespace Prime31 {
	public static class PlayGameServices {
		public static void submitScore(string leaderboardId, long score, string tag) => Console.WriteLine("PlayGameServices.submitScore " + leaderboardId + " " + score);
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) => Console.WriteLine("PlayGameServices.unlockAchievement " + achievementId);
	}
}

public static class IgaworksUnityPluginAOS {
	public static class Adbrix {
		public static void firstTimeExperience(string name) => Console.WriteLine("Adbrix.firstTimeExperience " + name);
	}
}
