// The player's saved record (ConstInstance.playerInfo, StoreDataType.PlayerInfo).
public class PlayerInfo
{
	public int money = LevelData.Start_Money;
	public bool freeBullet = false;		// bought: free bullets
	public bool freeGrenade = false;	// bought: free grenades
	public bool passAllStages = false;	// bought: all stages
	// Per mode: the highest opened level (0 = the first level of stage 1), and per level the best
	// stars and score, levels counted (stage - 1) * sub-levels + (sub-level - 1).
	public int[] progress = new int[LevelData.Mode_Count];
	public int[][] stars = LevelData.NewPerLevel();
	public int[][] bestScore = LevelData.NewPerLevel();
	// Daily gift: gifts left and the day ("yyyyMMdd") they were given.
	public int giftNumber = 0;
	public string giftDay = string.Empty;
	// Figures for the leaderboards: total kills, wins, and the shortest win in seconds (0 = none).
	public int kills = 0;
	public int wins = 0;
	public int bestTime = 0;
}
