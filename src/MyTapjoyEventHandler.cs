/*
 * Keeps one Tapjoy listener alive across scene loads and turns earned tap points into game money.
 * In Awake the first instance registers itself, and the game object of any later instance is
 * destroyed. Init by index takes the matching ID and key from the two parallel lists and passes
 * them to TapjoyBinding.init. When a positive balance arrives, all of it is spent. The spent
 * amount is then handed to ConstInstance.TapjoyGetMoney.
 */
using System;
using UnityEngine;

using Paladin;
using Paladin.GUI;
using Paladin.Util;
[Serializable]
public class MyTapjoyEventHandler : TapjoyEventListener
{
	[System.NonSerialized]
	public static string[] AppIDList = new string[] {
		"YOUR_TAPJOY_APP_ID_1", //depeth
		"YOUR_TAPJOY_APP_ID_2", //mochi
		"YOUR_TAPJOY_APP_ID_3", //fever
		"YOUR_TAPJOY_APP_ID_4", //prosegment,
		""
		};

	[System.NonSerialized]
	public static string[] AppKeyList = new string[] {
		"YOUR_TAPJOY_APP_KEY_1", //depeth
		"YOUR_TAPJOY_APP_KEY_2", //mochi
		"YOUR_TAPJOY_APP_KEY_3", //fever
		"YOUR_TAPJOY_APP_KEY_4", //prosegment,
		""
		};

	[System.NonSerialized]
	public static MyTapjoyEventHandler instance;// prepare for singleton(public, static)


	public void Awake() {
		if (instance != null) {

			Destroy(this.gameObject);

		} else {
			instance = this;
			// The game object takes the class name, here MyTapjoyEventHandler.
			gameObject.name = this.GetType().ToString();

			DontDestroyOnLoad(this);	
			
		}
	}
	


	//TapjoyEventListener override method
	public virtual void Init(int local_idx) {
		Init(local_idx, false, false);
	}

	public virtual void Init(int local_idx, bool init_video, bool is_show_earned_point) {
		// Both lists are checked, because they are separate arrays. An index past either one logs
		// an error in debug builds only and skips initialisation. For example, index 5 with five
		// entries returns here.
		if( local_idx >= AppIDList.Length ) {
			if(Debug.isDebugBuild) Debug.LogError("local_idx is over AppIDList Index!!  idx : "+local_idx+" , ID length:"+AppIDList.Length);
			return;
		}

		if( local_idx >= AppKeyList.Length ) {
			if(Debug.isDebugBuild) Debug.LogError("local_idx is over AppKeyList Index!!  idx : "+local_idx+ ", Key length:"+AppKeyList.Length);
			return;
		}

		Init(AppIDList[local_idx], AppKeyList[local_idx], init_video, is_show_earned_point);
	}

	public virtual void Init(string app_id, string app_key, bool init_video, bool is_show_earned_point) {
		TapjoyBinding.init(app_id, app_key, init_video, is_show_earned_point);//in TapjoyBinding.cs
	}


    public override void tapPointsReceived(int totalPoints, string currencyId, string currencyName) {// tap points 를 받았을 경우에 돈과 교환
    	base.tapPointsReceived(totalPoints, currencyId, currencyName);
    	// No spend request is made for a total of zero or less.
    	if( totalPoints > 0 ) TapjoyBinding.spendTapPoints(totalPoints);// cpp에서 Java 메소드 호출함
	}

	public override void receiveTapPointsFailed() {
		base.receiveTapPointsFailed();
	}

    public override void tapPointsSpent(int totalPoints) {// 교환(Tap point 1감소함)
    	base.tapPointsSpent(totalPoints);
    	ConstInstance.TapjoyGetMoney(totalPoints);//구매된 포인트만큼 게임 release code에 돈을 넘겨준다.
	}

	public override void spendTapPointsFailed() {
		base.spendTapPointsFailed();
	}

	public override void viewClosedEvent() {
		base.viewClosedEvent();
	}

    public override void tappointsEarnedEvent(int tappoints) {// Tap points를 얻었을 때.
    	base.tappointsEarnedEvent(tappoints);
	}

	public override void didReceiveAdEvent() {
		base.didReceiveAdEvent();
	}

	public override void didFailToReceiveAdEvent(string error) {
		base.didFailToReceiveAdEvent(error);
	}
}
