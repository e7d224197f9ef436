/// <summary>
/// The game's side of Game Center: signs the local player in and reports over GameCenterBinding.
/// </summary>
public class MyGameCenterManager
{
	public bool Init() { return true; }

	public bool isGameCenterAvailable() { return GameCenterBinding.isGameCenterAvailable(); }

	public void Authenticate() { GameCenterBinding.authenticateLocalPlayer(); }

	public bool isPlayerAuthenticated() { return GameCenterBinding.isPlayerAuthenticated(); }

	public void showLeaderboards() { GameCenterBinding.showLeaderboards(); }

	public void showAchievements() { GameCenterBinding.showAchievements(); }

	public void reportScore(long score, string leaderboardId) { GameCenterBinding.reportScore(score, leaderboardId); }

	public void reportAchievement(string id, float percent) { GameCenterBinding.reportAchievement(id, percent); }
}
