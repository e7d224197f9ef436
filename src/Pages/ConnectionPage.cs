using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The ko_KR gift / ranking connection page over the main menu: [0] closes and resumes the menu,
// [1] connects: the gift page loads the gift scene, the ranking page the leaderboard scene.
public class ConnectionPage : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[2];
	private CustomButton[] pageButtons;
	// true: gift connection, false: ranking connection.
	[HideInInspector]
	public bool isGiftConnect;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void setGiftConnectStat() { isGiftConnect = true; gameObject.SetActiveRecursively(true); }

	public virtual void setRankConnectStat() { isGiftConnect = false; gameObject.SetActiveRecursively(true); }

	public virtual void Update()
	{
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		for( int i = 0; i < pageButtons.Length; i ++ ) {
			if( Utility.onButtonFocused_check(pageButtons[i], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
				&& Utility.onButtonClicked_check(pageButtons[i], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) ) {
				if( i == 0 ) OnButtonClose();
				else if( i == 1 ) OnButtonConnect();
				break;
			}
		}
	}

	public virtual void OnButtonConnect()
	{
		MainMenuHandler menu = (MainMenuHandler)Object.FindObjectOfType(typeof(MainMenuHandler));
		if( isGiftConnect ) menu.goGiftReceiveScene();
		else menu.goLeaderBoardScene();
	}

	public virtual void OnButtonClose()
	{
		gameObject.SetActiveRecursively(false);
		MainMenuHandler menu = (MainMenuHandler)Object.FindObjectOfType(typeof(MainMenuHandler));
		if( menu != null ) menu.setPause(false);
	}
}
