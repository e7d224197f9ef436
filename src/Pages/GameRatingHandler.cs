using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The rating pop-up GameResultHandler opens after enough Campaign wins. While it shows the result
// page is paused; [0] closes it, clears the result page's isShowRatingPop and un-pauses it.
public class GameRatingHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	private GameResultHandler resultPage;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void setDisplayData( GameObject caller, OptionMode mode )
	{
		resultPage = caller.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
	}

	public virtual void showPage( bool show )
	{
		gameObject.SetActiveRecursively(show);
		if( show && resultPage != null ) resultPage.setPause(true);
	}

	public virtual void Update()
	{
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		if( Utility.onButtonFocused_check(pageButtons[0], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
			&& Utility.onButtonClicked_check(pageButtons[0], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) )
			OnButtonClose();
	}

	public virtual void OnButtonClose()
	{
		showPage(false);
		if( resultPage == null ) return;
		resultPage.isShowRatingPop = false;
		resultPage.setPause(false);
	}
}
