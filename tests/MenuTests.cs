/*
 * Drives the main menu through the GameTest harness. Each test loads the first scene with Menu,
 * taps buttons by name or presses keys, and then checks printed engine lines, statics of the game
 * and the menu's pause state. Every Tap spans a press frame and a release frame, so the handler
 * has already seen the release when Tap returns. Timed steps such as a fade are advanced with
 * Engine.Run. Statics set before Menu, such as the win count or the platform, are what the scene
 * sees when it starts.
 */
using UnityEngine;
using Paladin.Util;
using Xunit;

// The first scene and the main menu.
public class MenuTests : GameTest
{
	[Fact]
	public void Start_fades_to_GameLevelSelect_with_ads_removed()
	{
		Menu();
		Tap("GameStart");
		// The banner is checked straight after the tap, before the fade has run, so the Start tap
		// itself hides it.
		Assert.False(AdBinding.bannerShown);
		Assert.False(Printed("LoadLevel: GameLevelSelect"));
		Engine.Run(0.6f);
		Assert.True(Printed("LoadLevel: GameLevelSelect"));
	}

	[Fact]
	public void Options_pause_the_menu_and_closing_resumes_it()
	{
		MainMenuHandler m = Menu();
		Tap("Option");
		Assert.True(m.getPause());
		Assert.NotNull(Find("OptionPage"));
		Tap("Close");
		Assert.False(m.getPause());
		Assert.Null(Find("OptionPage"));
	}

	[Fact]
	public void Help_loads_MainMenuHelp()
	{
		Menu();
		Tap("Help");
		Assert.True(Printed("LoadLevel: MainMenuHelp"));
	}

	[Fact]
	public void GameCenter_signs_in_sends_once_and_opens_its_page()
	{
		// This is set before Menu so the sign-in on the first frames has a win to report. Both
		// counts are still exactly 1 after three more frames, so the score and the achievement
		// each go out once.
		ConstInstance.playerInfo.wins = 1;
		Menu();
		Frames(3);
		Assert.True(Printed("Game Center: local player signed in"));
		Assert.Equal(1, Count("Game Center: score 1 reported to com.example.shooter.wins"));
		Assert.Equal(1, Count("Game Center: achievement com.example.shooter.wins1 "));
		Tap("GameCenter");
		Tap("Leaderboards");
		Tap("Achievements");
		Assert.True(Printed("Game Center: leaderboards shown"));
		Assert.True(Printed("Game Center: achievements shown"));
	}

	[Fact]
	public void Web_page_opens_the_links()
	{
		MainMenuHandler m = Menu();
		Tap("Web");
		Assert.True(m.getPause());
		Tap("Page");
		Tap("Review");
		Assert.True(Printed("OpenURL: " + ConstInstance.webURL[0]));
		Assert.True(Printed("OpenURL: https://itunes.apple.com/gb/app/appName/idAPP_ID_EN_US"));
		Tap("Close");
		Assert.False(m.getPause());
	}

	[Fact]
	public void RemoveAds_opens_store_with_Gold1()
	{
		ProductMain pm = Store();
		Assert.True(Printed("LoadLevel: ProductStore"));
		Assert.Equal("MainMenu", ConstInstance.beforeSceneName);
		Assert.Equal(IAPData.Item_Idx_Gold1, pm.buttonIndex);
	}

	[Fact]
	public void MoreGames_shows_offer_wall_pausing_the_menu_until_closed()
	{
		MainMenuHandler m = Menu();
		Tap("MoreGame");
		Assert.True(Printed("Tapjoy: offer wall shown"));
		Assert.True(m.getPause());
		Key(KeyCode.Escape);
		Assert.False(m.getPause());
	}

	[Fact]
	public void Restore_alert_OK_asks_the_store_and_restores_nothing()
	{
		Menu();
		Tap("Restore");
		Assert.True(Printed("iTools: alert 0 (local 0) [Cancel] [OK]"));
		iToolsBinding.answerOK();
		Frames(2);
		Assert.True(Printed("StoreKit: restore requested"));
		Assert.True(Printed("StoreKit: restore finished, nothing restored"));
		Assert.False(ConstInstance.GetIAPFilesExist());
	}

	[Fact]
	public void Pad_arrows_move_the_highlight_and_X_presses()
	{
		Engine.Platform = RuntimePlatform.WindowsEditor;
		MainMenuHandler m = Menu();
		XperiaPlayUI ui = ConstInstance.GetXPlayUIObject();
		Assert.Equal((1, 5), (ui.Kind, ui.Index));
		Key(KeyCode.UpArrow);
		Assert.Equal(4, ui.Index);
		Assert.Equal(ConstParameter.COLOR_FOCUSED, Find("Option").guiTexture.color);
		Key(KeyCode.JoystickButton0);
		Assert.True(m.getPause());
		Assert.NotNull(Find("OptionPage"));
		// ko_KR: the row has no Reset; the start and a return from a page focus the right button.
		Restart();
		// Restart resets the engine and clears every game static, so the platform is set again.
		// With ko_KR the start focus is index 4, one lower than the default locale's 5.
		Engine.Platform = RuntimePlatform.WindowsEditor;
		ConstInstance.buildLocal = Local.ko_KR;
		Menu();
		ui = ConstInstance.GetXPlayUIObject();
		Assert.Equal((1, 4), (ui.Kind, ui.Index));
		Tap("Option");
		// Escape returns from the Option page, and the pad press that follows opens it again, so
		// the return put focus back on Option.
		Key(KeyCode.Escape);
		Key(KeyCode.JoystickButton0);
		Assert.NotNull(Find("OptionPage"));
	}

	[Fact]
	public void Banner_on_menu_and_a_purchase_sets_the_full_version()
	{
		Menu();
		Assert.True(AdBinding.bannerShown);
		// This is queued for a later frame, as a store answer would arrive. The three frames let
		// it land and let the banner go.
		Engine.Later(() => StoreKitManager.purchaseSucceeded(IAPData.instance.productIds[IAPData.Item_Idx_Gold1]));
		Frames(3);
		Assert.Equal(1, ConstInstance.purchaseProductData);
		Assert.False(AdBinding.bannerShown);
	}

	[Fact]
	public void LoadMainButtonScene_session_once_menu_loaded_music_later()
	{
		Menu();
		Assert.True(Printed("LoadLevelAdditive: MainMenuButton"));
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		Assert.True(music == null || !music.isPlaying);
		Engine.Run(0.5f);
		Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
		Application.LoadLevel("MainMenu");
		Frames(3);
		Assert.Equal(1, Count("Flurry: session started"));
	}
}
