// Stand-in for the Game Center plug-in: a plain sign-in that signs the local player in and prints what is reported.
using UnityEngine;

public static class GameCenterBinding
{
	static bool signedIn;

	public static bool isGameCenterAvailable() { return true; }

	public static void authenticateLocalPlayer()
	{
		Engine.Later(() => { signedIn = true; Engine.Print("Game Center: local player signed in"); });
	}

	public static bool isPlayerAuthenticated() { return signedIn; }

	public static void reportScore(long score, string leaderboardId) { Engine.Print("Game Center: score " + score + " reported to " + leaderboardId); }

	public static void reportAchievement(string id, float percent) { Engine.Print("Game Center: achievement " + id + " at " + percent + "%"); }

	public static void showLeaderboards() { Engine.Print("Game Center: leaderboards shown"); }

	public static void showAchievements() { Engine.Print("Game Center: achievements shown"); }
}
