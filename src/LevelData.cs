// The game's numbers: stages, star thresholds, prices, leaderboards, achievements, tips.
public static class LevelData
{
	public const int Mode_Count = 2;		// GameMode: Campaign, Survival
	public const int Stage_Count = 5;		// stages per mode
	// Sub-levels per stage, per mode; they share the stage's scene (ConstInstance.mainLevelName).
	public static readonly int[] Sub_Level_Count = { 3, 1 };
	// Stages 1..Free_Stage_Count of each mode are playable without buying all stages.
	public static readonly int[] Free_Stage_Count = { 2, 2 };

	public static readonly string[][] Stage_Name = {
		new string[] { "Harbor", "Desert", "Village", "Factory", "Fortress" },
		new string[] { "Harbor", "Desert", "Village", "Factory", "Fortress" }
	};
	public static readonly string[][] Stage_Name_Texture = {
		new string[] { "Texture/StageName/Stage_1", "Texture/StageName/Stage_2", "Texture/StageName/Stage_3", "Texture/StageName/Stage_4", "Texture/StageName/Stage_5" },
		new string[] { "Texture/StageName/Survival_1", "Texture/StageName/Survival_2", "Texture/StageName/Survival_3", "Texture/StageName/Survival_4", "Texture/StageName/Survival_5" }
	};

	// Stars: one per threshold reached. Campaign rates the score, Survival the waves (a survived
	// game is rated 1000, so it gets 3 stars).
	public static readonly int[][] Star_Threshold = {
		new int[] { 5000, 10000, 15000 },
		new int[] { 3, 6, 10 }
	};
	public const int Coin_Per_Star = 100;		// ConstInstance.getEvaluateCoefficient

	public const int Start_Money = 0;
	public static readonly int[] Gold_Amount = { 1000, 3000, 6000, 15000 };	// IAP Gold1..Gold4
	public const int Tapjoy_Money_Per_Point = 1;
	public const int Bullet_Price = 500;		// ammo refill: remind to buy when affordable
	public static readonly int[] Gun_Price = { 2000, 5000, 10000, 20000 };	// gun reminders
	public const int Daily_Gift_Count = 1;		// gifts per day
	public const int Rating_Passing_Count = 3;	// Campaign wins before the rating pop-up

	public const string ITunes_App_Id = "APP_ID_EN_US";
	public const string Custom_Font = "Font/CustomFont";

	// Leaderboards, in the order of PlayerInfo's kills, wins, bestTime.
	public static readonly string[] Leaderboard_Ids = { "com.example.shooter.kills", "com.example.shooter.wins", "com.example.shooter.besttime" };
	// Achievements: reached when the figure (0 kills, 1 wins) reaches the target.
	public static readonly string[] Achievement_Ids = { "com.example.shooter.kills100", "com.example.shooter.kills1000", "com.example.shooter.wins1", "com.example.shooter.wins10", "com.example.shooter.wins50" };
	public static readonly int[] Achievement_Figure = { 0, 0, 1, 1, 1 };
	public static readonly int[] Achievement_Target = { 100, 1000, 1, 10, 50 };

	// Loading tips, shown in turn: text in en_US, else the texture Loading_Tip_Texture + number + "_" + locale.
	public static readonly string[] Loading_Tips = {
		"Aim for the head: headshots end fights faster.",
		"Reload behind cover, not in the open.",
		"Stars earn coins: every star adds to your reward.",
		"Grenades clear groups of enemies at once.",
		"Spend coins in the store on ammo and better guns."
	};
	public const string Loading_Tip_Texture = "Texture/Tip/tip_";

	public static int LevelCount(int mode) { return Stage_Count * Sub_Level_Count[mode]; }

	public static int[][] NewPerLevel()
	{
		int[][] a = new int[Mode_Count][];
		for (int m = 0; m < Mode_Count; m++) a[m] = new int[LevelCount(m)];
		return a;
	}
}
