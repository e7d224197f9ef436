// The engine's part for the screens a player reaches: what the scenes "MainMenu", "MainMenuButton",
// "ProductStore" and the prefab "Prefab/IAPPage" would hold (objects, textures, 960x640 positions, field values).
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("MainMenuButton", MainMenuButton);
		Engine.RegisterScene("ProductStore", ProductStore);
		Engine.RegisterPrefab("Prefab/IAPPage", IAPPage);
	}

	// An object, a child of parent if given (positions stay zero, so a pixelInset is the screen rect).
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// A blank texture named as the art.
	public static Texture2D Art(string name, float w, float h) { return new Texture2D((int)w, (int)h) { name = name }; }

	public static GUITexture Tex(string name, float x, float y, float w, float h, GameObject parent = null, bool on = true)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		t.texture = Art(name, w, h);
		t.pixelInset = new Rect(x, y, w, h);
		t.enabled = on;
		return t;
	}

	public static GUIText Text(string name, float x, float y, string text, GameObject parent = null, bool on = true)
	{
		GUIText t = Obj(name, parent).AddComponent<GUIText>();
		t.pixelOffset = new Vector2(x, y);
		t.text = text;
		t.enabled = on;
		return t;
	}

	public static AudioClip[] Clips(params string[] names)
	{
		return Array.ConvertAll(names, n => new AudioClip { name = n });
	}

	// A page held hidden in the scene: a background and its buttons (top down) as children.
	public static GameObject Page(string name, out GUITexture[] buttons, params string[] names)
	{
		GameObject page = Obj(name);
		Tex(name + "Background", 300, 100, 360, 460, page);
		buttons = new GUITexture[names.Length];
		for (int i = 0; i < names.Length; i++) buttons[i] = Tex(names[i], 320, 470 - 80 * i, 320, 60, page);
		page.SetActiveRecursively(false);
		return page;
	}

	// The first scene: loader, music, loading image, kept store and Tapjoy handlers, message pop-up, checks.
	public static void MainMenu()
	{
		GameObject music = Obj("Music");
		MusicObject musicScript = music.AddComponent<MusicObject>();
		musicScript.clips = Clips("MainMenuTheme");
		music.AddComponent<KeepGameObject>();
		Obj("LoadMainButtonScene").AddComponent<LoadMainButtonScene>().musicScript = musicScript;

		// phone and tablet titles; PlatformSetActive keeps the one of this scene version
		GUITexture title = Tex("Title", 280, 440, 400, 160);
		title.gameObject.AddComponent<PlatformSetActive>();
		Tex("Title_p", 312, 560, 400, 160).gameObject.AddComponent<PlatformSetActive>().isTablet = true;
		GUITexture loading = Tex("MenuLoading", 430, 270, 100, 100);
		loading.gameObject.AddComponent<LoadingEffect>().buttonObject = new GUITexture[] { title };

		Obj("MyStoreKitEventHandler").AddComponent<MyStoreKitEventHandler>();
		Obj("MyTapjoyEventHandler").AddComponent<MyTapjoyEventHandler>();

		GameObject msg = Obj("MessageHandler");
		MessageHandler messages = msg.AddComponent<MessageHandler>();
		messages.gui_bg = Tex("MessageBackground", 300, 150, 360, 280, msg);
		messages.gui_title = Text("MessageTitle", 320, 390, "", msg);
		messages.gui_body = Text("MessageBody", 320, 330, "", msg);
		messages.gui_value = Text("MessageValue", 320, 270, "", msg);
		messages.menuItems = new GUITexture[] {
			Tex("MessageOK", 310, 170, 100, 60, msg), Tex("MessageOpen", 430, 170, 100, 60, msg), Tex("MessageCancel", 550, 170, 100, 60, msg) };

		Obj("PushwooshCheck").AddComponent<PushwooshCheck>();
		GameObject survey = Obj("SurveyInfo");
		SurveyInfo surveyInfo = survey.AddComponent<SurveyInfo>();
		surveyInfo.surveyInfo_BG = Tex("SurveyInfoBackground", 300, 10, 360, 50, survey, false);
		surveyInfo.surveyInfo_Text = Text("SurveyInfoText", 310, 25, "", survey, false);

		foreach (Type t in new Type[] { typeof(MyDianJinAndroidEventHandler), typeof(MyGCMAndroidEventHandler), typeof(MyTNKAndroidEventHandler),
			typeof(MyTapjoyAndroidEventHandler), typeof(MyYijifenAndroidEventHandler), typeof(MyGPGSEventListener), typeof(MyGoogleIABEventListener) })
			Obj(t.Name).AddComponent(t);
	}

	// The menu (loaded additively): twelve buttons in MENU_ID order, its pages and sounds.
	public static void MainMenuButton()
	{
		GameObject menu = Obj("MainMenuHandler");
		MainMenuHandler h = menu.AddComponent<MainMenuHandler>();
		menu.AddComponent<AudioDynamicObject>().clips = Clips("ButtonClick", "ButtonClose");

		// left column: GameStart, Option, Help, Web, Exit, MoreGame; right: Gree, GameCenter, RemoveAds, Restore, MoreCash, Reset
		string[] names = { "GameStart", "Option", "Help", "Gree", "GameCenter", "Exit", "Web", "RemoveAds", "MoreCash", "MoreGame", "Restore", "Reset" };
		int[] right = { 0, 0, 0, 1, 1, 0, 0, 1, 1, 0, 1, 1 };
		int[] row = { 0, 1, 2, 0, 1, 4, 3, 2, 4, 5, 3, 5 };
		h.menuItems = new GUITexture[names.Length];
		for (int i = 0; i < names.Length; i++) h.menuItems[i] = Tex(names[i], 40 + 640 * right[i], 500 - 80 * row[i], 240, 60, menu);

		GUITexture[] b;
		h.gameOptionObject = Page("OptionPage", out b, "Close");
		h.gameOptionObject.AddComponent<GameOptionHandler>().buttonTextures = b;
		h.gameWebObject = Page("WebPage", out b, "Close", "Page", "Social", "Mail", "Review");
		h.gameWebObject.AddComponent<GameWebHandler>().buttonTextures = b;
		h.gameCenterPageObject = Page("GameCenterPage", out b, "Close", "Leaderboards", "Achievements");
		h.gameCenterPageObject.AddComponent<GameCenterHandler>().buttonTextures = b;
		h.connectionPageScript = Page("ConnectionPage", out b, "Close", "Connect").AddComponent<ConnectionPage>();
		h.connectionPageScript.buttonTextures = b;
		h.exitConfirmPage = Page("ExitConfirm", out b, "ExitOK", "ExitCancel");
		h.gui_exitConfirm_OK = b[0];
		h.gui_exitConfirm_Cancel = b[1];
	}

	// The store: eight products in a 4x2 grid with their info and price art, back, buy, loading, money, focus frame.
	public static void ProductStore()
	{
		GameObject store = Obj("ProductMain");
		ProductMain pm = store.AddComponent<ProductMain>();
		store.AddComponent<AudioDynamicObject>().clips = Clips("ButtonClick", "ButtonClose", "Purchase", "ButtonBack");
		pm.backTexture = Tex("Back", 20, 560, 140, 60, store);
		pm.boardMoney = Text("Money", 760, 590, "", store);
		pm.productDataGUITexture = Tex("ProductInfo", 40, 40, 480, 110, store);
		pm.loadingTexture = Tex("Loading", 560, 45, 100, 100, store, false);
		pm.buyTexture = Tex("Buy", 720, 50, 200, 80, store);
		pm.focusGUITexture = Tex("Focus", 40, 400, 200, 150, store);

		pm.productObject = new GameObject[8];
		pm.productDataTexture = new Texture2D[8];
		pm.texture2D_money = new Texture2D[8];
		for (int i = 0; i < 8; i++) {
			GUITexture button = Tex("Product" + i, 40 + 230 * (i % 4), (i < 4) ? 400 : 220, 200, 150, store);
			ProductData data = button.gameObject.AddComponent<ProductData>();
			data.mainScript = pm;
			data.buttonTexture = button;
			data.haveTexture = Tex("Have" + i, button.pixelInset.x, button.pixelInset.y, 200, 150, button.gameObject, false);
			data.itemIndex = i;
			pm.productObject[i] = button.gameObject;
			pm.productDataTexture[i] = Art("ProductInfo" + i, 480, 110);
			pm.texture2D_money[i] = Art("Price" + i, 200, 60);
		}

		GameObject confirm = Obj("PurchaseConfirm", store);
		Tex("PurchaseConfirmBackground", 280, 170, 400, 300, confirm);
		pm.gui_money = Tex("Price", 380, 360, 200, 60, confirm);
		pm.gui_purchaseConfirm_OK = Tex("ConfirmOK", 300, 190, 160, 60, confirm);
		pm.gui_purchaseConfirm_Cancel = Tex("ConfirmCancel", 500, 190, 160, 60, confirm);
		pm.purchaseConfirmPage = confirm;
		confirm.SetActiveRecursively(false);
	}

	// The purchase pop-up: [0] Cancel, [1] Buy, a loading image shown while the store answers.
	public static GameObject IAPPage()
	{
		GameObject page = Obj("IAPPage");
		IAPHandler h = page.AddComponent<IAPHandler>();
		Tex("IAPBackground", 300, 170, 360, 300, page);
		h.buttonTextures = new GUITexture[] { Tex("Cancel", 320, 190, 150, 60, page), Tex("Buy", 490, 190, 150, 60, page) };
		h.loadingTexture = Tex("Loading", 430, 320, 100, 100, page, false);
		return page;
	}
}
