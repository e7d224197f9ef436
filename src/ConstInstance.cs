using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Game-wide state and rules: settings, levels, stars, money, Game Center figures, ads and the save.
// Saved values (playerInfo, giftNumber, initProduct, purchaseProductData, currentPassingCount,
// hasRatingBonus) load the save file on first use.
public static class ConstInstance
{
	// ---- settings and flags ----
	public static Local buildLocal = Local.en_US;
	public static string bundleVersion = "1.0.0";
	public static int osVersion = ParseOsVersion(SystemInfo.operatingSystem);
	public static bool isBetaVersion = false;
	public static bool useFlurry = true;
	public static bool isFlurryInit = false;
	public static bool usePushwoosh = false;
	public static bool isForSurvey = false;
	public static string forSurveyText = string.Empty;
	public static bool isFirstInGame = false;
	public static string beforeSceneName = string.Empty;	// the scene the store returns to
	public static int iapDefaultIdx = IAPData.Item_Idx_Gold1;	// the product the store opens on
	public static bool openStorefromGame = false;
	public static int mainMenuSelectIndex = 0;
	public static bool isLoginGameCenterSubmitData = false;
	public static bool isNoRating = false;
	public static string[] webURL;	// page, social link, support mail, store review (MainMenuHandler)
	public static GameMode gameMode = GameMode.Campaign;
	public static Effect_Level effectLevel = Effect_Level.High;
	public static int comboKill = 0;	// the combo kill count flashed during a game
	public static bool isUseXPlay = true;
	public static bool isUseXUI = true;
	public static MyGameCenterManager myGameCenter = new MyGameCenterManager();
	public static MyStoreKitEventHandler pMyStoreKit;	// set by MyStoreKitEventHandler.Awake

	// Major version: the first number in the OS name, e.g. "iPhone OS 7.0" -> 7.
	static int ParseOsVersion(string os)
	{
		int i = 0, v = 0;
		os = os ?? string.Empty;
		while (i < os.Length && !char.IsDigit(os[i])) i++;
		while (i < os.Length && char.IsDigit(os[i])) v = v * 10 + (os[i++] - '0');
		return v;
	}

	static Font font;
	public static Font customFont
	{
		get { if (font == null) font = Resources.Load(LevelData.Custom_Font, typeof(Font)) as Font; return font; }
	}

	// ---- levels: Vector2(stage, sub-level) from 1, Vector2.zero for none ----
	public static int[] mainLevelSelectIndex = new int[LevelData.Mode_Count];	// current stage index per mode
	static int[] subLevelIndex = new int[LevelData.Mode_Count];
	// The scene of each stage per mode; its sub-levels share it.
	public static string[][] mainLevelName = {
		new string[] { "Stage_1", "Stage_2", "Stage_3", "Stage_4", "Stage_5" },
		new string[] { "Stage_1", "Stage_2", "Stage_3", "Stage_4", "Stage_5" }
	};

	static int modeIndex() { return (int)gameMode; }
	static int levelIndex(int m) { return mainLevelSelectIndex[m] * LevelData.Sub_Level_Count[m] + subLevelIndex[m]; }
	static Vector2 LevelOf(int m, int i)
	{
		int n = LevelData.Sub_Level_Count[m];
		return new Vector2(i / n + 1, i % n + 1);
	}
	static string LevelString(Vector2 v) { return v == Vector2.zero ? string.Empty : (int)v.x + "-" + (int)v.y; }

	public static Vector2 getCurrentLevel() { return LevelOf(modeIndex(), levelIndex(modeIndex())); }

	// The level after the current one, once opened (updateLevelProgress); zero after the last.
	public static Vector2 getNextLevel()
	{
		int m = modeIndex(), next = levelIndex(m) + 1;
		if (next >= LevelData.LevelCount(m) || next > playerInfo.progress[m]) return Vector2.zero;
		return LevelOf(m, next);
	}

	public static void setLevelIndex(Vector2 level)
	{
		mainLevelSelectIndex[modeIndex()] = (int)level.x - 1;
		subLevelIndex[modeIndex()] = (int)level.y - 1;
	}

	public static string getCurrentLevelString() { return LevelString(getCurrentLevel()); }
	public static string getNextLevelString() { return LevelString(getNextLevel()); }

	// A stage (from 1) is playable when it is free or all stages were bought.
	public static bool VersionLevelCheck(int stage) { return stage <= LevelData.Free_Stage_Count[modeIndex()] || GetIsPassAllStages(); }
	public static bool GetIsPassAllStages() { return playerInfo.passAllStages; }
	public static bool GetCanBuyButton() { return !GetIsPassAllStages(); }	// the full game can still be bought

	// Stars 0-3: one per threshold of the mode reached; keeps the level's best.
	public static int updateEvaluateLevel(int value)
	{
		int m = modeIndex(), n = 0;
		foreach (int t in LevelData.Star_Threshold[m]) if (value >= t) n++;
		int[] s = playerInfo.stars[m];
		if (n > s[levelIndex(m)]) s[levelIndex(m)] = n;
		return n;
	}

	// Keeps and returns the level's best score.
	public static int updateBestScore(int score)
	{
		int[] b = playerInfo.bestScore[modeIndex()];
		int c = levelIndex(modeIndex());
		if (score > b[c]) b[c] = score;
		return b[c];
	}

	public static int getEvaluateCoefficient() { return LevelData.Coin_Per_Star; }

	// The current level is passed: opens the next one. Slots 0-2: per mode the stage index newly
	// opened, or -1; slot 3: 1 when the next level is in another stage.
	public static int[] updateLevelProgress()
	{
		int[] r = { -1, -1, -1, 0 };
		int m = modeIndex(), next = levelIndex(m) + 1;
		if (next >= LevelData.LevelCount(m)) return r;
		bool otherStage = (int)LevelOf(m, next).x != mainLevelSelectIndex[m] + 1;
		if (otherStage) r[3] = 1;
		if (next > playerInfo.progress[m])
		{
			playerInfo.progress[m] = next;
			if (otherStage) r[m] = (int)LevelOf(m, next).x - 1;
		}
		return r;
	}

	// ---- money ----
	public static void updatePlayerMoney(int add) { playerInfo.money += add; }
	public static void setPlayerMoney(int useMoney) { playerInfo.money -= useMoney; }
	public static int getPlayerMoney() { return playerInfo.money; }
	public static void TapjoyGetMoney(int points)
	{
		playerInfo.money += points * LevelData.Tapjoy_Money_Per_Point;
		storeData(StoreDataType.PlayerInfo, true);
	}

	// ---- equipment, reminders, gifts, tips, effects ----
	public static bool updateEquipmentInfo() { return !(playerInfo.freeBullet && playerInfo.freeGrenade); }	// ammo can be bought
	public static bool checkBuyBulletRemind() { return !playerInfo.freeBullet && playerInfo.money >= LevelData.Bullet_Price; }

	// Per gun: the player can afford it.
	public static bool[] getGunRemindState()
	{
		bool[] r = new bool[LevelData.Gun_Price.Length];
		for (int i = 0; i < r.Length; i++) r[i] = playerInfo.money >= LevelData.Gun_Price[i];
		return r;
	}

	// A new day gives Daily_Gift_Count gifts.
	public static void resumeDailyGiftCount()
	{
		string today = DateTime.Now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		if (playerInfo.giftDay == today) return;
		playerInfo.giftDay = today;
		playerInfo.giftNumber = LevelData.Daily_Gift_Count;
	}
	public static int giftNumber { get { return playerInfo.giftNumber; } set { playerInfo.giftNumber = value; } }

	public static void refreshFlashedComboKill() { comboKill = 0; }

	static int tipIndex = 0;	// tips are shown in turn
	public static string getLoadingTip() { return LevelData.Loading_Tips[tipIndex++ % LevelData.Loading_Tips.Length]; }
	public static Texture2D getLoadingTipTexture()
	{
		int n = tipIndex++ % LevelData.Loading_Tips.Length + 1;
		return Resources.Load(LevelData.Loading_Tip_Texture + n + "_" + buildLocal, typeof(Texture2D)) as Texture2D;
	}

	public static Effect_Level getEffectLevel() { return effectLevel; }

	// ---- Xperia Play: one kept "XperiaPlay" object ----
	static GameObject xplayObject;
	static GameObject XPlayObject()
	{
		if (xplayObject == null)
		{
			xplayObject = new GameObject("XperiaPlay");
			xplayObject.AddComponent(typeof(XperiaPlayInput));
			xplayObject.AddComponent(typeof(XperiaPlayUI));
			UnityEngine.Object.DontDestroyOnLoad(xplayObject);
		}
		return xplayObject;
	}
	public static XperiaPlayInput GetXPlayInputObject() { return isUseXPlay ? (XperiaPlayInput)XPlayObject().GetComponent(typeof(XperiaPlayInput)) : null; }
	public static XperiaPlayUI GetXPlayUIObject() { return isUseXUI ? (XperiaPlayUI)XPlayObject().GetComponent(typeof(XperiaPlayUI)) : null; }

	// ---- ads (none once the ads were removed) ----
	static GameObject adObject;
	static bool AdsRemoved() { return purchaseProductData == 1; }
	public static void CreateADBanner() { if (!AdsRemoved()) AdBinding.createBanner(); }
	public static void DestoryADBanner() { AdBinding.destroyBanner(); }
	public static GameObject CreateADGameObject(DeviceOrientation orientation, int a, int b, int c, int d, int e, int f)
	{
		adObject = AdsRemoved() ? null : AdBinding.createAdObject(orientation, a, b, c, d, e, f);
		return adObject;
	}
	public static void DestoryADGameObject()
	{
		if (adObject != null) UnityEngine.Object.Destroy(adObject);
		adObject = null;
	}
	public static void RegisterAppDownloadWithiTunesAppId() { AdBinding.registerAppDownload(LevelData.ITunes_App_Id); }

	// ---- Game Center: figures kept in playerInfo, reported once signed in ----
	static bool[] achievementSent = new bool[LevelData.Achievement_Ids.Length];

	// args: [0] seconds, [2] kills, [5] 1 for a win.
	public static void updateLeaderBoards(int[] args)
	{
		PlayerInfo p = playerInfo;
		p.kills += args[2];
		if (args[5] == 1)
		{
			p.wins++;
			if (p.bestTime == 0 || args[0] < p.bestTime) p.bestTime = args[0];
		}
		updateGCLeaderBoards();
	}

	// Reports every kept figure (zero ones are skipped).
	public static void updateGCLeaderBoards()
	{
		if (!myGameCenter.isPlayerAuthenticated()) return;
		int[] f = { playerInfo.kills, playerInfo.wins, playerInfo.bestTime };
		for (int i = 0; i < f.Length; i++)
			if (f[i] > 0) myGameCenter.reportScore(f[i], LevelData.Leaderboard_Ids[i]);
	}

	static bool Reached(int i)
	{
		int f = LevelData.Achievement_Figure[i] == 0 ? playerInfo.kills : playerInfo.wins;
		return f >= LevelData.Achievement_Target[i];
	}
	static void SendArchievements(bool all)
	{
		if (!myGameCenter.isPlayerAuthenticated()) return;
		for (int i = 0; i < achievementSent.Length; i++)
			if (Reached(i) && (all || !achievementSent[i]))
			{
				myGameCenter.reportAchievement(LevelData.Achievement_Ids[i], 100f);
				achievementSent[i] = true;
			}
	}
	public static void checkArchievements() { SendArchievements(false); }	// newly reached ones
	public static void SendAllGCArchievements() { SendArchievements(true); }	// every reached one

	// ---- the save: key=value lines in save.txt; purchases in iap.txt ----
	static bool loaded = false;
	static PlayerInfo info = new PlayerInfo();
	static int product = 0, purchased = 0, passingCount = LevelData.Rating_Passing_Count, ratingBonus = 0;
	static Dictionary<string, string> save = new Dictionary<string, string>();

	public static PlayerInfo playerInfo { get { Load(); return info; } }
	public static int initProduct { get { Load(); return product; } set { Load(); product = value; } }
	public static int purchaseProductData { get { Load(); return purchased; } set { Load(); purchased = value; } }	// 1: ads removed
	public static int currentPassingCount { get { Load(); return passingCount; } set { Load(); passingCount = value; } }	// Campaign wins left before the rating pop-up
	public static int hasRatingBonus { get { Load(); return ratingBonus; } set { Load(); ratingBonus = value; } }

	static string SavePath() { return Path.Combine(Application.persistentDataPath, "save.txt"); }
	internal static string IAPFilePath() { return Path.Combine(Application.persistentDataPath, "iap.txt"); }
	public static bool GetIAPFilesExist() { return File.Exists(IAPFilePath()); }	// a purchase was recorded

	static void Load()
	{
		if (loaded) return;
		loaded = true;
		if (File.Exists(SavePath()))
			foreach (string line in File.ReadAllLines(SavePath()))
			{
				int i = line.IndexOf('=');
				if (i > 0) save[line.Substring(0, i)] = line.Substring(i + 1);
			}
		for (int t = 0; t < 3; t++) Record((StoreDataType)t, false);
	}

	// Puts the record's values into the save's data; write: also writes the file.
	public static void storeData(StoreDataType type, bool write)
	{
		Load();
		Record(type, true);
		if (write) writeFile();
	}

	// Writes the save with every record's current values.
	public static void writeFile()
	{
		Load();
		List<string> lines = new List<string>();
		for (int t = 0; t < 3; t++) Record((StoreDataType)t, true);
		foreach (KeyValuePair<string, string> kv in save) lines.Add(kv.Key + "=" + kv.Value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath(), lines);
	}

	// Copies a record into the save's data (toSave) or back from it.
	static void Record(StoreDataType type, bool toSave)
	{
		PlayerInfo p = info;
		if (type == StoreDataType.PlayerInfo)
		{
			p.money = copyInt("money", p.money, toSave);
			p.freeBullet = copyInt("freeBullet", p.freeBullet ? 1 : 0, toSave) == 1;
			p.freeGrenade = copyInt("freeGrenade", p.freeGrenade ? 1 : 0, toSave) == 1;
			p.passAllStages = copyInt("passAllStages", p.passAllStages ? 1 : 0, toSave) == 1;
			copyIntArray("progress", p.progress, toSave);
			for (int m = 0; m < LevelData.Mode_Count; m++)
			{
				copyIntArray("stars" + m, p.stars[m], toSave);
				copyIntArray("bestScore" + m, p.bestScore[m], toSave);
			}
			p.giftNumber = copyInt("giftNumber", p.giftNumber, toSave);
			if (toSave) save["giftDay"] = p.giftDay;
			else if (save.ContainsKey("giftDay")) p.giftDay = save["giftDay"];
			p.kills = copyInt("kills", p.kills, toSave);
			p.wins = copyInt("wins", p.wins, toSave);
			p.bestTime = copyInt("bestTime", p.bestTime, toSave);
		}
		else if (type == StoreDataType.Product)
		{
			product = copyInt("initProduct", product, toSave);
			purchased = copyInt("purchaseProductData", purchased, toSave);
		}
		else
		{
			passingCount = copyInt("currentPassingCount", passingCount, toSave);
			ratingBonus = copyInt("hasRatingBonus", ratingBonus, toSave);
		}
	}

	static int copyInt(string key, int v, bool toSave)
	{
		string s;
		if (toSave) save[key] = v.ToString();
		else if (save.TryGetValue(key, out s)) int.TryParse(s, out v);
		return v;
	}

	static void copyIntArray(string key, int[] a, bool toSave)
	{
		string s;
		if (toSave) save[key] = string.Join(",", a);
		else if (save.TryGetValue(key, out s))
		{
			string[] parts = s.Split(',');
			for (int i = 0; i < a.Length && i < parts.Length; i++) int.TryParse(parts[i], out a[i]);
		}
	}
}
