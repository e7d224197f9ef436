/*
 * Each test opens the store scene or the main menu's purchase pop-up, drives it with taps, keys
 * and simulated frames or seconds, and then checks textures, the chosen slot and printed log
 * lines. Tests that need a store that never answers, or one that pays, replace
 * StoreKitBinding.store before buying.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// The product store and the purchase pop-up, and the store's answers to them.
public class StoreTests : GameTest
{
	/// <summary>
	/// Maps a slot index to its product id in IAPData, so the expected log lines follow whatever
	/// ids the data holds.
	/// </summary>
	static string Id(int idx) { return IAPData.instance.productIds[idx]; }

	[Fact]
	public void Store_opens_laid_out_owned_dimmed_money_red_default_chosen()
	{
		// With freeBullet set, slot 6 should open as owned, with its button tinted to the
		// product's own color.
		ConstInstance.playerInfo.freeBullet = true;
		ProductMain pm = Store();
		// Slot 4 is hidden and shares slot 5's screen rectangle.
		Assert.False(pm.productObject[4].activeSelf);
		Assert.Equal(Product(pm, 4).buttonTexture.pixelInset, Product(pm, 5).buttonTexture.pixelInset);
		Assert.True(Product(pm, 6).isHave);
		Assert.Equal(Product(pm, 6).color, Product(pm, 6).buttonTexture.color);
		// A balance of zero is shown as "0" in red.
		Assert.Equal("0", pm.boardMoney.text);
		Assert.Equal(Color.red, pm.boardMoney.material.color);
		Assert.Equal(IAPData.Item_Idx_Gold1, pm.buttonIndex);
	}

	[Fact]
	public void Choosing_a_product_shows_info_focus_and_buy_unless_owned_or_slot0()
	{
		ConstInstance.playerInfo.freeBullet = true;
		ProductMain pm = Store();
		Tap("Product2");
		Assert.Equal(2, pm.buttonIndex);
		Assert.Same(pm.productDataTexture[2], pm.productDataGUITexture.texture);
		Assert.Equal(Product(pm, 2).buttonTexture.pixelInset, pm.focusGUITexture.pixelInset);
		Assert.True(pm.buyTexture.enabled);
		// Slot 6 is owned here and slot 0 never offers buying, so both hide the buy button.
		Tap("Product6");
		Assert.False(pm.buyTexture.enabled);
		Tap("Product0");
		Assert.False(pm.buyTexture.enabled);
	}

	[Fact]
	public void Buying_hides_back_and_buy_until_the_store_fails()
	{
		ProductMain pm = Store();
		Tap(pm.buyTexture);
		Assert.True(Printed("StoreKit: purchase requested for " + Id(IAPData.Item_Idx_Gold1)));
		// While a request is pending, back and buy are both hidden and only the loading texture
		// shows.
		Assert.False(pm.backTexture.enabled || pm.buyTexture.enabled);
		Assert.True(pm.loadingTexture.enabled);
		// The default store answers unpaid within ten frames, which restores both buttons.
		Frames(10);
		Assert.False(pm.loadingTexture.enabled);
		Assert.True(pm.backTexture.enabled);
		Assert.True(pm.buyTexture.enabled);
	}

	[Fact]
	public void Back_returns_to_MainMenu_directly_and_elsewhere_with_a_fade()
	{
		Store();
		Tap("Back");
		Assert.True(Printed("LoadLevel: MainMenu"));
		Frames(2);
		// Reloading with a different previous scene switches back to the faded path, and Escape
		// acts as back.
		ConstInstance.beforeSceneName = "GameLevelSelect";
		Application.LoadLevel("ProductStore");
		Frames(2);
		Key(KeyCode.Escape);
		Assert.False(Printed("LoadLevel: GameLevelSelect"));
		// Nothing loads right after Escape; the load is logged only once 0.6 seconds have run.
		Engine.Run(0.6f);
		Assert.True(Printed("LoadLevel: GameLevelSelect"));
	}

	[Fact]
	public void Pad_moves_over_products_to_back_and_presses()
	{
		Engine.Platform = RuntimePlatform.WindowsEditor;
		ProductMain pm = Store();
		XperiaPlayUI ui = ConstInstance.GetXPlayUIObject();
		// Focus starts on kind 1, index 2, which is the default product; up moves to kind 0, index
		// 0, which button 0 presses as back.
		Assert.Equal((1, 2), (ui.Kind, ui.Index));
		Key(KeyCode.RightArrow);
		Assert.Equal(2, pm.buttonIndex);
		Key(KeyCode.UpArrow);
		Assert.Equal((0, 0), (ui.Kind, ui.Index));
		Key(KeyCode.JoystickButton0);
		Assert.True(Printed("LoadLevel: MainMenu"));
	}

	[Fact]
	public void setPurchaseConfirm_shows_the_price_and_hides()
	{
		ProductMain pm = Store();
		pm.StartCoroutine(pm.setPurchaseConfirm(true));
		Assert.True(pm.purchaseConfirmPage.activeSelf);
		Assert.Same(pm.texture2D_money[1], pm.gui_money.texture);
		pm.StartCoroutine(pm.setPurchaseConfirm(false));
		Assert.False(pm.purchaseConfirmPage.activeSelf);
		Frames(1);
		// After hiding and one frame, the wait counter is back at zero.
		Assert.Equal(0, pm.waitToContinueCnt);
	}

	[Fact]
	public void ProductMain_time_out_and_paid_purchase()
	{
		StoreKitBinding.store = new QuietStore();
		ProductMain pm = Store();
		Tap(pm.buyTexture);
		Engine.Run(59);
		Assert.False(pm.backTexture.enabled);
		// 59 seconds is still inside the wait; another 1.1 seconds passes 60, restoring the
		// buttons and logging the failure.
		Engine.Run(1.1f);
		Assert.True(pm.backTexture.enabled && pm.buyTexture.enabled);
		Assert.False(pm.loadingTexture.enabled);
		Assert.True(Printed("Debug.Log: The purchase could not be completed."));

		StoreKitBinding.store = new PaidStore();
		// The paid purchase of slot 6 grants freeBullet in one frame, and since the slot is now
		// owned, buy stays hidden.
		Tap("Product6");
		Tap(pm.buyTexture);
		Frames(1);
		Assert.True(ConstInstance.playerInfo.freeBullet);
		Assert.True(Product(pm, 6).isHave);
		Assert.False(pm.buyTexture.enabled);
		Assert.True(pm.backTexture.enabled);
	}

	[Fact]
	public void IAPPage_cancel_returns_to_the_menu_unpaused()
	{
		ConstInstance.isBetaVersion = true;
		MainMenuHandler m = Menu();
		Tap("RemoveAds");
		// Opening the pop-up pauses the menu, and cancel must undo both.
		Assert.True(m.getPause());
		Assert.NotNull(Find("IAPPage"));
		Tap("Cancel");
		Assert.Null(Find("IAPPage"));
		Assert.False(m.getPause());
	}

	[Fact]
	public void IAPPage_buy_asks_for_the_full_game_and_unpaid_buttons_return()
	{
		ConstInstance.isBetaVersion = true;
		Menu();
		Tap("RemoveAds");
		IAPHandler h = Get<IAPHandler>();
		Tap("Buy");
		Assert.True(Printed("StoreKit: purchase requested for " + Id(IAPData.Item_Idx_UnlockAllStages)));
		Assert.False(h.buttonTextures[0].enabled || h.buttonTextures[1].enabled);
		Frames(1);
		// The unpaid answer restores both pop-up buttons after one frame and leaves the stages
		// locked.
		Assert.True(h.buttonTextures[0].enabled && h.buttonTextures[1].enabled);
		Assert.False(h.loadingTexture.enabled);
		Assert.False(ConstInstance.GetIsPassAllStages());
	}

	[Fact]
	public void IAPHandler_time_out_brings_the_buttons_back()
	{
		StoreKitBinding.store = new QuietStore();
		ConstInstance.isBetaVersion = true;
		Menu();
		Tap("RemoveAds");
		IAPHandler h = Get<IAPHandler>();
		Tap("Buy");
		// The pop-up uses the same window of about 60 seconds as the store.
		Engine.Run(59);
		Assert.False(h.buttonTextures[1].enabled);
		Engine.Run(1.1f);
		Assert.True(h.buttonTextures[0].enabled && h.buttonTextures[1].enabled);
		Assert.False(h.loadingTexture.enabled);
	}
}
