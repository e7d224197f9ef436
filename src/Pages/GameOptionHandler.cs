using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The option page over the main menu; [0] closes it and resumes the menu.
public class GameOptionHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	private MainMenuHandler prePage;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void showPage( bool show ) { gameObject.SetActiveRecursively(show); }

	public virtual void setDisplayData( GameObject caller, OptionMode mode )
	{
		prePage = caller.GetComponent(typeof(MainMenuHandler)) as MainMenuHandler;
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
		if( prePage != null ) prePage.setPause(false);
	}
}
