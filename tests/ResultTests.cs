/*
 * Tests the end-of-level result page and its store, unlock and rating pop-ups on a scene that Page
 * builds by hand. Win builds that scene, and Show then plays the end of a level on it. It stops
 * time, sets the level index, passes the fixed stats from Win's comment to updateResults, shows
 * the page, runs both pop-up checks and lets one frame through. Each Win is a new Build, so a
 * later Win replaces the page but keeps the statics and the save file, which is how the rating
 * test sees an earlier choice.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The result page as a level's end shows it (timeScale 0), and the pop-up's paid path.
public class ResultTests : GameTest
{
	/// <summary>
	/// Makes a pop-up page with Close plus any extra buttons and sets them on the added T through
	/// its public buttonTextures field by reflection. If T has no such field, GetField gives null
	/// and SetValue throws.
	/// </summary>
	static GameObject Pop<T>(string name, params string[] more) where T : MonoBehaviour
	{
		GUITexture[] b;
		GameObject page = Scenes.Page(name, out b, ["Close", .. more]);
		typeof(T).GetField("buttonTextures").SetValue(page.AddComponent<T>(), b);
		return page;
	}

	static GUITexture[] Texs(int n, GameObject p) { GUITexture[] a = new GUITexture[n]; for (int i = 0; i < n; i++) a[i] = Scenes.Tex("T", 0, 0, 10, 10, p); return a; }
	static GUIText[] Texts(int n, GameObject p) { GUIText[] a = new GUIText[n]; for (int i = 0; i < n; i++) a[i] = Scenes.Text("L", 0, 0, "", p); return a; }

	// The page at the end of level (stage, sub) won with 10 hurts, 8 hits of 10 shots, 5 kills, 500 bonus, 40 coins.
	static GameResultHandler Win(int stage, int sub, Texture buyFullGame = null) { return Show(Page(buyFullGame), stage, sub); }

	static GameResultHandler Page(Texture buyFullGame = null)
	{
		GameResultHandler r = null;
		Build(() => {
			Scenes.Obj("MyStoreKitEventHandler").AddComponent<MyStoreKitEventHandler>();
			Scenes.Obj("Player").tag = "Player";
			Find("Player").AddComponent<InputControl>().clips = Scenes.Clips("Button", "Back");
			GameObject main = Scenes.Obj("Game");
			main.AddComponent<GameControl>();
			main.AddComponent<GamePauseHandler>();
			GameObject page = Scenes.Obj("Result");
			r = page.AddComponent<GameResultHandler>();
			r.mainObject = main;
			r.gameStoreObject = Pop<GameStoreHandler>("StorePage");
			r.gameStoreObject.GetComponent<GameStoreHandler>().resultObject = page;
			r.gameUnlockObject = Pop<GameUnlockHandler>("UnlockPage");
			r.gameRatingObject = Pop<GameRatingHandler>("RatingPage", "Rate");
			string[] names = { "TryAgain", "StoreButton", "BuyAmmo", "Quit", "Next" };
			// Worked: button i sits at x = 20 + 190 * i and is 170 wide, so TryAgain covers 20–190
			// and Next covers 780–950. The 20-pixel gaps keep each centre tap on its own button;
			// IndexOf works because the five names differ.
			r.buttonTextures = Array.ConvertAll(names, n => Scenes.Tex(n, 20 + 190 * Array.IndexOf(names, n), 40, 170, 60, page));
			r.nextButtonText = Scenes.Text("NextText", 780, 60, "", page);
			r.stageTexts = Scenes.Text("StageText", 300, 600, "", page);
			r.resultTexts = Scenes.Tex("ResultArt", 300, 520, 300, 60, page);
			r.lineTexts = Texts(5, page);
			r.argTexts = Texts(4, page);
			r.scoreTexts = Texts(7, page);
			r.starTexture = Texs(4, page);
			r.localTextures = Texs(8, page);
			r.newGUITextures = Texs(2, page);
			r.btnBuyFullGame = buyFullGame;
		});
		return r;
	}

	static GameResultHandler Show(GameResultHandler r, int stage, int sub)
	{
		// A finished level leaves time stopped; the pad test checks that going on sets timeScale
		// back to 1.
		Time.timeScale = 0;
		ConstInstance.setLevelIndex(new Vector2(stage, sub));
		r.updateResults(new int[] { 10, 8, 5, 0, 10, 500, 40 }, false);
		r.showGameResult(true);
		r.checkUnlockPopUp();
		r.checkRatingPopUp();
		Frames(1);
		return r;
	}

	[Fact]
	public void updateResults_scores_stars_best_coins_next_progress_and_save()
	{
		// Hidden while the level runs, the page makes no ad object; shown, it makes one.
		GameResultHandler r = Page();
		r.showGameResult(false);
		Assert.Equal(0, Count("Ads: ad object created"));
		Show(r, 1, 1);
		Assert.Equal(1, Count("Ads: ad object created"));
		Assert.Equal("Stage 1-1", r.stageTexts.text);
		Assert.Equal("80%", r.argTexts[1].text);
		// Worked: 8 hits of 10 shots give 80%. The score lines add up, 9000 + 8000 + 500 = 17500,
		// and the total also becomes the best score.
		Assert.Equal(new[] { "9000", "8000", "500", "17500", "Best Score: 17500" }, Array.ConvertAll(r.scoreTexts[..5], t => t.text));
		Assert.True(r.starTexture[0].enabled && r.starTexture[1].enabled && r.starTexture[2].enabled);
		Assert.Equal("300 = 340", r.scoreTexts[6].text);
		Assert.Equal(340, ConstInstance.getPlayerMoney());
		Assert.Equal("1-2", r.nextButtonText.text);
		Assert.True(r.buttonTextures[4].enabled);
		Assert.Equal(1, ConstInstance.playerInfo.progress[0]);
		Assert.Equal((5, 1), (ConstInstance.playerInfo.kills, ConstInstance.playerInfo.wins));
		Assert.Contains("money=340", File.ReadAllLines(Path.Combine(Engine.DataPath, "save.txt")));
	}

	[Fact]
	public void SmallGame_updateResults_kills_accuracy_waves_stars_and_money()
	{
		SmallGameResultHandler r = null;
		Build(() => {
			Scenes.Obj("Player").tag = "Player";
			Find("Player").AddComponent<InputControl>();
			GameObject main = Scenes.Obj("Game");
			main.AddComponent<SmallGameControl>().realWaveNumCnt = 3;
			GameObject page = Scenes.Obj("Result");
			r = page.AddComponent<SmallGameResultHandler>();
			r.mainObject = main;
			r.gameStoreObject = Pop<SmallGameStoreHandler>("StorePage");
			r.gameUnlockObject = Pop<GameUnlockHandler>("UnlockPage");
			r.buttonTextures = Texs(5, page);
			r.nextButtonText = Scenes.Text("NextText", 780, 60, "", page);
			r.stageTexts = Scenes.Text("StageText", 300, 600, "", page);
			r.lineTexts = Texts(5, page);
			r.argTexts = Texts(4, page);
			r.scoreTexts = Texts(7, page);
			r.starTexture = Texs(4, page);
			r.localTextures = Texs(7, page);
			r.newGUITextures = Texs(2, page);
		});
		r.showGameResult(false);
		Assert.Equal(0, Count("Ads: ad object created"));
		r.updateResults(new int[] { 0, 6, 20, 0, 10, 0 }, false);
		// Worked, in the order of the test's name: 20 kills, 6 of 10 shots shown as 60%, and 2
		// waves.
		Assert.Equal(new[] { "20", "60%", "2" }, Array.ConvertAll(r.argTexts[..3], t => t.text));
		Assert.Equal("10400", r.scoreTexts[3].text);
		Assert.True(r.starTexture[1].enabled && !r.starTexture[2].enabled);
		Assert.Equal("200 = 400", r.scoreTexts[6].text);
		Assert.Equal(400, ConstInstance.getPlayerMoney());
		Assert.Equal("1-2", r.nextButtonText.text);
	}

	[Fact]
	public void Buttons_buy_ammo_by_touch_and_next_by_pad()
	{
		Win(1, 1);
		Tap("BuyAmmo");
		Assert.NotNull(Find("StorePage"));
		Assert.Null(Find("Result"));
		Tap("Close");
		Assert.NotNull(Find("Result"));
		// The pad press acts as Next: time runs again, and after the fade Stage_1 loads with 1-2
		// as the current level.
		Key(KeyCode.JoystickButton0);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(0.6f);
		Assert.True(Printed("LoadLevel: Stage_1"));
		Assert.Equal("1-2", ConstInstance.getCurrentLevelString());
	}

	[Fact]
	public void Unlock_pop_up_then_rating_pop_up_and_Rate()
	{
		Menu();
		// With one pass counted before this win, the rating pop-up is due. 1-3 is followed by 2-1,
		// so the unlock pop-up for stage 1 comes first.
		ConstInstance.currentPassingCount = 1;
		GameResultHandler r = Win(1, 3);
		Engine.Run(1);
		GameUnlockHandler u = Get<GameUnlockHandler>();
		Assert.Equal(1, u.stage);
		Assert.Null(Get<GameRatingHandler>());
		Tap("Close");
		Assert.Null(Get<GameUnlockHandler>());
		Engine.Run(1);
		Assert.NotNull(Get<GameRatingHandler>());
		Tap("Close");
		Assert.False(r.isShowRatingPop);
		Assert.Null(Get<GameRatingHandler>());
		// Closed, it comes back after the next win; rated, it does not, also after a restart.
		Win(1, 3);
		Engine.Run(1);
		Tap("Rate");
		Assert.True(Printed("OpenURL: " + ConstInstance.webURL[3]));
		Assert.Null(Get<GameRatingHandler>());
		Assert.False(Win(1, 3).isShowRatingPop);
		Restart();
		// Restart keeps the data folder, so the Rate choice is read back from disk and still
		// holds.
		Assert.False(Win(1, 3).isShowRatingPop);
	}

	[Fact]
	public void IAPHandler_paid_full_game_runs_the_openers_setPurchaseWork_and_closes()
	{
		StoreKitBinding.store = new PaidStore();
		Scenes.Register();
		// The end of 2-3 leads to 3-1, and VersionLevelCheck(3) holds stage 3 back until the full
		// game is bought. So Next shows the btnBuyFullGame texture.
		ConstInstance.playerInfo.progress[0] = 6;
		GameResultHandler r = Win(2, 3, new Texture2D(1, 1));
		Assert.Same(r.btnBuyFullGame, r.buttonTextures[4].texture);
		Tap("Next");
		Assert.NotNull(Find("IAPPage"));
		// PaidStore answers the purchase on a later frame. The two frames let it land, open every
		// stage and close the IAP page.
		Tap("Buy");
		Frames(2);
		Assert.True(ConstInstance.GetIsPassAllStages());
		Assert.Equal("3-1", r.nextButtonText.text);
		Assert.Null(Find("IAPPage"));
	}
}
