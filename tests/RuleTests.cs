/*
 * Checks the rules that other code relies on by calling game statics and helpers directly, mostly
 * outside any scene. The rules cover level order and the paid gate, stars, best score and money,
 * saving across a restart, purchases, pad focus stepping, button focus and click, the message
 * queue, the XML reader and the index checks in MyTapjoyEventHandler. Restart keeps the data
 * folder, so a value written before a restart and read after it shows the save.
 */
using UnityEngine;
using Paladin.GUI;
using Paladin.Util;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void ConstInstance_levels_open_in_order_and_past_the_free_stages_only_when_bought()
	{
		// Worked: at 1-3 there is no next level until updateLevelProgress records the win, and
		// after that the next level is 2-1. A second call at the same level gives -1 in the first
		// slot instead of 1.
		ConstInstance.setLevelIndex(new Vector2(1, 3));
		Assert.Equal("1-3", ConstInstance.getCurrentLevelString());
		Assert.Equal(Vector2.zero, ConstInstance.getNextLevel());
		Assert.Equal(new[] { 1, -1, -1, 1 }, ConstInstance.updateLevelProgress());
		Assert.Equal("2-1", ConstInstance.getNextLevelString());
		Assert.Equal(new[] { -1, -1, -1, 1 }, ConstInstance.updateLevelProgress());
		ConstInstance.setLevelIndex(new Vector2(2, 1));
		Assert.Equal(new[] { -1, -1, -1, 0 }, ConstInstance.updateLevelProgress());
		// Stage 3 stays shut and the buy button stays offered until passAllStages is set, and then
		// both turn.
		Assert.False(ConstInstance.VersionLevelCheck(3));
		Assert.True(ConstInstance.GetCanBuyButton());
		ConstInstance.playerInfo.passAllStages = true;
		Assert.True(ConstInstance.VersionLevelCheck(3));
		Assert.False(ConstInstance.GetCanBuyButton());
		ConstInstance.gameMode = GameMode.Survival;
		ConstInstance.setLevelIndex(new Vector2(1, 1));
		Assert.Equal(new[] { -1, 1, -1, 1 }, ConstInstance.updateLevelProgress());
		ConstInstance.setLevelIndex(new Vector2(5, 1));
		Assert.Equal(new[] { -1, -1, -1, 0 }, ConstInstance.updateLevelProgress());
		Assert.Equal(Vector2.zero, ConstInstance.getNextLevel());
	}

	[Fact]
	public void ConstInstance_stars_best_score_and_money()
	{
		ConstInstance.setLevelIndex(new Vector2(1, 2));
		Assert.Equal(2, ConstInstance.updateEvaluateLevel(12000));
		// A weaker score gives 0 stars for that run but leaves the stored 2 in place. Likewise,
		// the best score keeps 700 over 300.
		Assert.Equal(0, ConstInstance.updateEvaluateLevel(4999));
		Assert.Equal(2, ConstInstance.playerInfo.stars[0][1]);
		Assert.Equal(3, ConstInstance.updateEvaluateLevel(15000));
		Assert.Equal(700, ConstInstance.updateBestScore(700));
		Assert.Equal(700, ConstInstance.updateBestScore(300));
		ConstInstance.gameMode = GameMode.Survival;
		Assert.Equal(1, ConstInstance.updateEvaluateLevel(5));
		Assert.Equal(3, ConstInstance.updateEvaluateLevel(1000));
		ConstInstance.updatePlayerMoney(500);
		ConstInstance.setPlayerMoney(200);
		ConstInstance.TapjoyGetMoney(30);
		Assert.Equal(330, ConstInstance.getPlayerMoney());
	}

	[Fact]
	public void ConstInstance_save_is_read_back_after_a_restart()
	{
		ConstInstance.setLevelIndex(new Vector2(1, 2));
		ConstInstance.updateEvaluateLevel(11000);
		ConstInstance.updateBestScore(11000);
		ConstInstance.updateLevelProgress();
		ConstInstance.updatePlayerMoney(1234);
		ConstInstance.currentPassingCount = 1;
		ConstInstance.storeData(StoreDataType.Rating, false);
		IAPData.instance.PurchaseWork(IAPData.Item_Idx_RemoveAds);
		Restart();
		PlayerInfo p = ConstInstance.playerInfo;
		Assert.Equal((1234, 2, 2, 11000), (p.money, p.progress[0], p.stars[0][1], p.bestScore[0][1]));
		Assert.Equal(1, ConstInstance.purchaseProductData);
		Assert.Equal(1, ConstInstance.currentPassingCount);
		Assert.True(ConstInstance.GetIAPFilesExist());
	}

	[Fact]
	public void IAPData_PurchaseWork_applies_each_item_records_and_saves()
	{
		Assert.False(ConstInstance.GetIAPFilesExist());
		IAPData d = IAPData.instance;
		d.PurchaseWork(IAPData.Item_Idx_Gold3);
		// One Gold3 purchase leaves 6000 money and creates the purchase files that were absent
		// above.
		Assert.Equal(6000, ConstInstance.getPlayerMoney());
		Assert.True(ConstInstance.GetIAPFilesExist());
		d.PurchaseWork(IAPData.Item_Idx_UnlockAllStages);
		d.PurchaseWork(IAPData.Item_Idx_FreeBullets);
		d.PurchaseWork(IAPData.Item_Idx_FreeGrenades);
		d.PurchaseWork(IAPData.Item_Idx_RemoveAds);
		Restart();
		PlayerInfo p = ConstInstance.playerInfo;
		Assert.True(p.passAllStages && p.freeBullet && p.freeGrenade);
		Assert.Equal((6000, 1, 1), (p.money, ConstInstance.purchaseProductData, ConstInstance.initProduct));
		Menu();
		Assert.False(AdBinding.bannerShown);
	}

	[Fact]
	public void XperiaPlayUI_steps_stay_at_ends_and_skip_disabled_entries()
	{
		GUITexture[] t = new GUITexture[6];
		Build(() => { for (int i = 0; i < 6; i++) t[i] = Scenes.Tex("E" + i, 100 * i, 0, 90, 40); });
		XperiaPlayUI ui = ConstInstance.GetXPlayUIObject();
		ui.Init();
		ui.Add(t[0].gameObject, 0, 0);
		ui.Add(t[1].gameObject, 0, 1, false);
		ui.Add(t[2].gameObject, 0, 2);
		ui.Add(t[3].gameObject, 1, 0);
		ui.Add(t[4].gameObject, 1, 1);
		ui.Add(t[5].gameObject, 1, 2, false);
		ui.SetObjectMaxKind();
		ui.SetObjectMaxIndex(0);
		ui.SetShowEffectObject(0, 0);
		// Worked on this grid: a backward step from (0,0) stays put, and a forward step skips the
		// disabled (0,1) to reach (0,2), then stays at that end. A kind step from (0,2) lands on
		// (1,1), not on the disabled (1,2), and kind 1 is the last kind.
		ui.NextIndexShowEffectObject(false);
		Assert.Equal((0, 0), (ui.Kind, ui.Index));
		Assert.Equal(ConstParameter.COLOR_FOCUSED, t[0].color);
		ui.NextIndexShowEffectObject(true);
		Assert.Equal((0, 2), (ui.Kind, ui.Index));
		Assert.Equal(ConstParameter.COLOR_NORMAL, t[0].color);
		Assert.Equal(ConstParameter.COLOR_FOCUSED, t[2].color);
		ui.NextIndexShowEffectObject(true);
		Assert.Equal((0, 2), (ui.Kind, ui.Index));
		ui.NextKindShowEffectObject(true);
		Assert.Equal((1, 1), (ui.Kind, ui.Index));
		ui.NextKindShowEffectObject(true);
		Assert.Equal((1, 1), (ui.Kind, ui.Index));
		ui.ChangeObjectEnable(0, 2, false);
		// With (0,2) disabled as well, a backward kind step from (1,1) finds only (0,0) enabled in
		// kind 0.
		ui.NextKindShowEffectObject(false);
		Assert.Equal((0, 0), (ui.Kind, ui.Index));
	}

	[Fact]
	public void Utility_focus_while_over_click_on_release_only_on_an_enabled_button()
	{
		GUITexture t = null;
		Build(() => t = Scenes.Tex("Button", 100, 100, 100, 50));
		CustomButton b = new CustomButton(t);
		Color n = ConstParameter.COLOR_NORMAL, f = ConstParameter.COLOR_FOCUSED, c = ConstParameter.COLOR_CLICKED;
		// Worked: the button spans 100–200 by 100–150, and (150,125) is its centre. On this press
		// frame focus is true; the click check gives false but still turns the colour to clicked.
		Engine.Tap(new Vector2(150, 125));
		Engine.Frame();
		Assert.True(Utility.onButtonFocused_check(b, n, f));
		Assert.Equal(f, t.color);
		Assert.False(Utility.onButtonClicked_check(b, f, c));
		Assert.Equal(c, t.color);
		Engine.Frame();
		Assert.False(Utility.onButtonClicked_check(b, true, f, c));
		Assert.True(Utility.onButtonClicked_check(b, f, c));
		Engine.Frame();
		Assert.False(Utility.onButtonFocused_check(b, n, f));
		Assert.Equal(n, t.color);
		// A tap at x 250 lies outside the button, and the disabled texture further down is not
		// focused even when it is tapped at its centre.
		Engine.Tap(new Vector2(250, 125));
		Engine.Frame();
		Assert.False(Utility.onButtonFocused_check(b, n, f));
		Frames(2);
		t.enabled = false;
		Engine.Tap(new Vector2(150, 125));
		Engine.Frame();
		Assert.False(Utility.onButtonFocused_check(b, n, f));
	}

	[Fact]
	public void MessageHandler_queue_returns_newest_first_across_the_wrap()
	{
		Menu();
		MessageHandler mh = Get<MessageHandler>();
		Assert.Null(mh.getMessage());
		// 21 messages go in, but only m21 down to m2 come back, newest first, so m1 is lost at the
		// wrap.
		for (int i = 1; i <= 21; i++) mh.setMessage("m" + i);
		for (int i = 21; i >= 2; i--) Assert.Equal("m" + i, mh.getMessage());
	}

	[Fact]
	public void XMLParser_missing_or_misplaced_tags_give_null()
	{
		XMLParser x = new XMLParser();
		Assert.Null(x.ParseString("a,b</MSG>"));
		Assert.Null(x.ParseString("<MSG>a,b"));
		Assert.Null(x.ParseString("</MSG><MSG>a,b"));
	}

	[Fact]
	public void MyTapjoyEventHandler_refuses_an_index_past_either_list()
	{
		Menu();
		MyTapjoyEventHandler t = MyTapjoyEventHandler.instance;
		// An index equal to AppIDList.Length is past the ID list, and 1 is past the one-key list
		// set next. Each call is refused with an error and no init line.
		t.Init(MyTapjoyEventHandler.AppIDList.Length);
		MyTapjoyEventHandler.AppKeyList = new[] { "KEY" };
		t.Init(1);
		Assert.Equal(0, Count("Tapjoy: init"));
		Assert.Equal(2, Count("Debug.LogError: local_idx is over"));
	}
}
