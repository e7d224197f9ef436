/*
 * Awake wraps each assigned texture in a CustomButton once, and Update then polls the back key and
 * those buttons every frame, routing a click to OnButtonClose or to the OnButton hook that
 * subclasses override. prePage comes from setDisplayData or a subclass; left null, closing resumes
 * nothing.
 */
using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// A page of buttons: [0] and back close it, the others call OnButton(i). Closing resumes the main
// menu that opened it (prePage), if any.
public class GamePage : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	protected MainMenuHandler prePage;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void showPage( bool show ) { gameObject.SetActiveRecursively(show); }

	public virtual void setDisplayData( GameObject caller )
	{
		// A caller without MainMenuHandler leaves prePage null.
		prePage = caller.GetComponent(typeof(MainMenuHandler)) as MainMenuHandler;
	}

	public virtual void Update()
	{
		// Back wins over any click in the same frame.
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		for( int i = 0; i < pageButtons.Length; i ++ ) {
			if( Utility.onButtonFocused_check(pageButtons[i], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
				&& Utility.onButtonClicked_check(pageButtons[i], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) ) {
				if( i == 0 ) OnButtonClose();
				else OnButton(i);
				// At most one button acts per frame.
				break;
			}
		}
	}

	public virtual void OnButton( int i ) {}

	public virtual void OnButtonClose()
	{
		showPage(false);
		if( prePage != null ) prePage.setPause(false);
	}
}
