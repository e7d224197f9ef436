/*
 * Exercises single components of the game. A few run inside the main menu scene that Menu loads,
 * and most run in small scenes that Build puts together from Scenes helpers, with the component's
 * public fields wired by hand. Objects made inside a Build lambda are captured in locals so the
 * test can reach them after the scene has started. Time moves on with Frames or Engine.Run, and
 * results are read from component fields, found objects and printed engine lines.
 */
using System;
using UnityEngine;
using Xunit;

// The other screens and parts, in the first scene or on a few objects of their own.
public class PartTests : GameTest
{
	[Fact]
	public void MessageHandler_shows_GCM_message_OK_Cancel_hide_Open_opens_URL()
	{
		Menu();
		MessageHandler mh = Get<MessageHandler>();
		// The message is split at "##", and its second field, "Gift", becomes the title. Its first
		// field is 1 here and 2 further down; the test closes the first kind with OK or Cancel and
		// the second with Open, which opens the last field.
		mh.getGCMMessageEvent("1##Gift##Take it##5");
		Assert.True(mh.gui_bg.enabled);
		Assert.Equal("Gift", mh.gui_title.text);
		Tap("MessageOK");
		Assert.False(mh.gui_bg.enabled);
		mh.getGCMMessageEvent("1##Gift##Take it##5");
		Tap("MessageCancel");
		Assert.False(mh.gui_bg.enabled);
		mh.getGCMMessageEvent("2##News##Read##http://example.com/news");
		Tap("MessageOpen");
		Assert.False(mh.gui_bg.enabled);
		Assert.Equal(1, Count("OpenURL: "));
		Assert.True(Printed("OpenURL: http://example.com/news"));
	}

	[Fact]
	public void Tapjoy_init_spends_points_received_credits_money_one_kept()
	{
		Menu();
		MyTapjoyEventHandler t = MyTapjoyEventHandler.instance;
		t.Init(0);
		Assert.True(Printed("Tapjoy: init YOUR_TAPJOY_APP_ID_1"));
		// The points are asked for with getTapPoints, and the two frames let the answer come back.
		// All 25 earned points end up as money.
		TapjoyBinding.earn(25);
		TapjoyBinding.getTapPoints();
		Frames(2);
		Assert.Equal(25, ConstInstance.getPlayerMoney());
		MyTapjoyEventHandler second = null;
		Build(() => second = Scenes.Obj("Second").AddComponent<MyTapjoyEventHandler>());
		Frames(1);
		// This uses == so the UnityEngine.Object operator decides, which counts a destroyed
		// component as null. The second handler in the new scene is removed, while the menu's
		// handler stays as instance.
		Assert.True(second == null);
		Assert.Same(t, MyTapjoyEventHandler.instance);
		Assert.True(t != null);
	}

	[Fact]
	public void LoadingEffect_fades_buttons_in_and_goes_setTip_text_or_texture()
	{
		Menu();
		Engine.Run(1.1f);
		Assert.Null(Find("Loading"));
		Assert.Equal(1f, Find("Title").guiTexture.color.a);

		LoadingHandler l = null;
		Build(() => {
			GameObject o = Scenes.Obj("LoadingPage");
			l = o.AddComponent<LoadingHandler>();
			l.gui_loading = Scenes.Tex("LoadingArt", 0, 0, 10, 10, o);
			l.gui_tip = Scenes.Text("Tip", 0, 0, "", o);
			l.gui_tip2 = Scenes.Tex("TipArt", 0, 0, 10, 10, o);
		});
		l.setTip();
		Assert.Equal(LevelData.Loading_Tips[0], l.gui_tip.text.Replace('\n', ' '));
		// setTip breaks the tip into lines. Joined back with spaces, the lines give the first tip
		// again, and no line is empty or longer than 36 characters.
		Assert.All(l.gui_tip.text.Split('\n'), line => Assert.InRange(line.Length, 1, 36));
		Assert.False(l.gui_tip2.enabled);
		// With ja_JP the tip is shown as a texture named after the locale, and the text is hidden.
		ConstInstance.buildLocal = Local.ja_JP;
		l.setTip();
		Assert.False(l.gui_tip.enabled);
		Assert.Equal("Texture/Tip/tip_2_ja_JP", l.gui_tip2.texture.name);
	}

	[Fact]
	public void DialogMessageTo_shows_recipient_and_message_close_hides()
	{
		DialogMessageTo d = null;
		Build(() => {
			GameObject o = Scenes.Obj("Dialog");
			d = o.AddComponent<DialogMessageTo>();
			d.dialog_close = Scenes.Tex("DialogClose", 600, 400, 60, 60, o);
			d.dialog_background = Scenes.Tex("DialogBackground", 300, 100, 360, 360, o);
			d.dialog_to = Scenes.Text("DialogTo", 320, 420, "", o);
			// The dialog is built inactive, so show must turn it on. No DialogMessage child is
			// made here, yet the assert below finds one under the dialog.
			o.SetActiveRecursively(false);
		});
		d.show();
		d.setTo("Ann");
		d.setMessage("Hello");
		Assert.Equal("Ann", d.dialog_to.text);
		Assert.Equal("Hello", d.transform.Find("DialogMessage").guiText.text);
		Tap("DialogClose");
		Assert.True(d.isClose());
		Assert.False(d.gameObject.activeSelf);
	}

	[Fact]
	public void XMLParser_returns_the_first_MSG_values()
	{
		// Worked: only the first MSG element counts. Its text " a, b " is trimmed to "a, b" and
		// split at the comma, and the space after the comma is kept.
		Assert.Equal(new[] { "a", " b" }, new XMLParser().ParseString("<R><MSG> a, b </MSG><MSG>c</MSG></R>"));
	}

	class RecordProbe : RecordHandler
	{
		public string done;
		public override void doTransferV1toV2() { done = "1-2"; }
		public override void doTransferV1toV3() { done = "1-3"; }
		public override void doTransferV2toV3() { done = "2-3"; }
	}

	[Fact]
	public void RecordHandler_picks_the_transfer_for_the_version_pair()
	{
		RecordProbe r = new GameObject("Record").AddComponent<RecordProbe>();
		// done is cleared before each call, so a pair with no transfer, such as 3 to 3, shows as
		// null rather than the previous pair's result.
		Func<int, int, string> run = (a, b) => { r.done = null; r.dataTransfer(a, b); return r.done; };
		Assert.Equal(new[] { "1-2", "1-3", "2-3", null }, new[] { run(1, 2), run(1, 3), run(2, 3), run(3, 3) });
	}

	[Fact]
	public void Effects_animate_and_follow()
	{
		Transform target = null, mask = null, black = null;
		Animated3DText text = null;
		AnimatedTextureUV once = null, loop = null;
		GameObject shadow = null, follower = null, cam = null;
		Build(() => {
			target = Scenes.Obj("Target").transform;
			target.position = new Vector3(2, 3, 4);
			GameObject t = Scenes.Obj("Text3D");
			t.AddComponent<Renderer>();
			text = t.AddComponent<Animated3DText>();
			text.aniTime = 1;
			cam = Scenes.Obj("Camera");
			cam.AddComponent<AnimatedCameraMask>();
			mask = Scenes.Obj("Mask", cam).transform;
			mask.gameObject.AddComponent<Renderer>();
			black = Scenes.Obj("BlackMask", cam).transform;
			black.gameObject.AddComponent<Renderer>();
			cam.GetComponent<AnimatedCameraMask>().customMask = mask;
			cam.GetComponent<AnimatedCameraMask>().customBlackMask = black;
			once = Scenes.Obj("Once").AddComponent<AnimatedTextureUV>();
			once.gameObject.AddComponent<Renderer>();
			loop = Scenes.Obj("Loop").AddComponent<AnimatedTextureUV>();
			loop.gameObject.AddComponent<Renderer>();
			loop.playOnce = false;
			Animation anim = Scenes.Obj("Anim").AddComponent<Animation>();
			anim.clip = new AnimationClip { name = "Run" };
			anim.gameObject.AddComponent<AnimationSpeed>().animationTarget = anim;
			anim.GetComponent<AnimationSpeed>().speed = 2;
			Scenes.Tex("Pulse", 0, 0, 10, 10).gameObject.AddComponent<ColorAutoChange>();
			shadow = Scenes.Obj("Shadow", target.gameObject);
			shadow.AddComponent<FollowShadow>().targetTransform = target;
			follower = Scenes.Obj("Follower");
			follower.AddComponent<FollowTransform>().targetTransform = target;
		});
		Frames(1);
		Assert.Equal(1.5f, mask.localScale.x);
		Assert.False(mask.renderer.enabled);
		AnimatedCameraMask.animate();
		Assert.True(mask.renderer.enabled);
		AnimatedCameraMask.SetBlackMask(true, 0.5f);
		Assert.Equal(0.5f, black.renderer.material.color.a);
		Assert.Equal(2f, Find("Anim").animation["Run"].speed);
		Assert.Equal("Target_shadow", shadow.name);
		// The shadow is made under the target, but it moves itself to the root and renames itself
		// after the target.
		Assert.Null(shadow.transform.parent);
		Engine.Run(0.3f);
		Assert.InRange(Find("Pulse").guiTexture.color.r, 0.1f, 0.49f);
		Engine.Run(0.3f);
		Assert.InRange(text.transform.position.y, 0.14f, 0.17f);
		Assert.InRange(text.renderer.material.color.a, 1.05f, 1.25f);
		Assert.Equal(new Vector2(0.5f, 0.5f), once.renderer.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.5f), loop.renderer.material.GetTextureOffset("_MainTex"));
		target.position = new Vector3(5, 6, 7);
		// Another 1.6 seconds takes the run well past the text's aniTime of 1, and by then the
		// text object is destroyed. The shadow copies the target's x and z at height 0.01, while
		// the follower takes the whole position.
		Engine.Run(1.6f);
		Assert.True(text == null);
		Assert.False(once.gameObject.activeSelf);
		Assert.Equal(new Vector3(5, 0.01f, 7), shadow.transform.position);
		Assert.Equal(new Vector3(5, 6, 7), follower.transform.position);
		Assert.False(mask.renderer.enabled);
		Assert.Equal(Vector3.zero, cam.transform.position);
		ConstInstance.effectLevel = Effect_Level.Low;
		Build(() => Scenes.Obj("LowShadow").AddComponent<FollowShadow>().targetTransform = Scenes.Obj("T2").transform);
		Frames(2);
		Assert.Null(Find("LowShadow"));
	}

	[Fact]
	public void Effects_that_set_up_or_remove_themselves()
	{
		ConstInstance.isForSurvey = true;
		ConstInstance.forSurveyText = "Survey";
		GameControlBase control = null;
		DynamicAssignGUITexture assign = null;
		Build(() => {
			GUITexture adjust = Scenes.Tex("Adjust", 0, 0, 10, 10);
			adjust.gameObject.AddComponent<DynamicAdjustGUITexture>().textureRect = new[] { new Rect(1, 2, 3, 4), new Rect(5, 6, 7, 8) };
			assign = Scenes.Tex("Assign", 0, 0, 10, 10).gameObject.AddComponent<DynamicAssignGUITexture>();
			assign.guiTextures = new[] { Scenes.Art("android", 1, 1), Scenes.Art("ios", 1, 1), Scenes.Art("tab", 1, 1), Scenes.Art("ipad", 1, 1) };
			assign.guiTexturesOther = new[] { null, Scenes.Art("other", 1, 1) };
			Scenes.Obj("Keep1").AddComponent<KeepGameObject>();
			Scenes.Obj("Keep2").AddComponent<KeepGameObject>();
			Scenes.Obj("IAPTest").AddComponent<IAPTestGUI>();
			control = Scenes.Obj("Control").AddComponent<GameControlBase>();
			control.teachingStep = 3;
		});
		Frames(1);
		Assert.Equal(new Rect(1, 2, 3, 4), Find("Adjust").guiTexture.pixelInset);
		Assert.Equal("ios", Find("Assign").guiTexture.texture.name);
		// The Assign texture came from the second of the four guiTextures. SetOtherTexture
		// switches it to guiTexturesOther[1], the entry that is not null.
		assign.SetOtherTexture();
		Assert.Equal("other", Find("Assign").guiTexture.texture.name);
		Assert.True(Find("IAPTest") != null && Get<IAPTestGUI>() == null);
		Assert.Equal(19, control.teachingStep);
		// Of the two KeepGameObject objects only the first stays, and it then outlives the load of
		// MainMenu.
		Assert.Null(Find("Keep2"));
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Frames(2);
		Assert.NotNull(Find("Keep1"));
		Assert.Null(Find("Music"));
		Assert.NotNull(Find("Title"));
		Assert.Null(Find("Title_p"));
		Assert.Null(Find("PushwooshCheck"));
		Assert.Null(Find("MyGCMAndroidEventHandler"));
		Assert.True(Find("SurveyInfoBackground").guiTexture.enabled);
		Assert.Equal("Survey", Find("SurveyInfoText").guiText.text);
	}
}
