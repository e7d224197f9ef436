using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The pop-up telling a stage was unlocked, opened by GameResultHandler / SmallGameResultHandler.
// While it shows the result page is paused (so it opens no other pop-up); [0] closes it, un-pauses
// the result page and lets checkUnlockPopUp go on to the next unlocked stage.
public class GameUnlockHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	private GameResultHandler resultPage;
	private SmallGameResultHandler smallResultPage;
	// The unlocked stage: game mode index and stage, as the result page passed them.
	[HideInInspector]
	public int modeIndex;
	[HideInInspector]
	public int stage;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void setDisplayData( GameObject caller, OptionMode mode, int modeIndex, int stage )
	{
		resultPage = caller.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
		smallResultPage = caller.GetComponent(typeof(SmallGameResultHandler)) as SmallGameResultHandler;
		this.modeIndex = modeIndex;
		this.stage = stage;
	}

	public virtual void showPage( bool show )
	{
		gameObject.SetActiveRecursively(show);
		if( show ) setCallerPause(true);
	}

	void setCallerPause( bool pause )
	{
		if( resultPage != null ) resultPage.setPause(pause);
		if( smallResultPage != null ) smallResultPage.setPause(pause);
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
		setCallerPause(false);
		if( resultPage != null ) resultPage.checkUnlockPopUp();
		if( smallResultPage != null ) smallResultPage.checkUnlockPopUp();
	}
}
