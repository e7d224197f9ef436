using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The Game Center page over the main menu: [0] closes, [1] leaderboards, [2] achievements.
public class GameCenterHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[3];
	private CustomButton[] pageButtons;
	private MainMenuHandler prePage;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void showPage( bool show ) { gameObject.SetActiveRecursively(show); }

	public virtual void setDisplayData( GameObject caller )
	{
		prePage = caller.GetComponent(typeof(MainMenuHandler)) as MainMenuHandler;
	}

	public virtual void Update()
	{
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		for( int i = 0; i < pageButtons.Length; i ++ ) {
			if( Utility.onButtonFocused_check(pageButtons[i], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
				&& Utility.onButtonClicked_check(pageButtons[i], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) ) {
				if( i == 0 ) OnButtonClose();
				else if( i == 1 ) ConstInstance.myGameCenter.showLeaderboards();
				else if( i == 2 ) ConstInstance.myGameCenter.showAchievements();
				break;
			}
		}
	}

	public virtual void OnButtonClose()
	{
		showPage(false);
		if( prePage != null ) prePage.setPause(false);
	}
}
