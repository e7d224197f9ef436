using UnityEngine;

// The pop-up telling a stage was unlocked, opened by GameResultHandler / SmallGameResultHandler.
// While it shows the result page is paused (so it opens no other pop-up); [0] closes it, un-pauses
// the result page and lets checkUnlockPopUp go on to the next unlocked stage.
public class GameUnlockHandler : GamePage
{
	private GameResultHandler resultPage;
	private SmallGameResultHandler smallResultPage;
	// The unlocked stage: game mode index and stage, as the result page passed them.
	[HideInInspector]
	public int modeIndex;
	[HideInInspector]
	public int stage;

	public virtual void setDisplayData( GameObject caller, OptionMode mode, int modeIndex, int stage )
	{
		resultPage = caller.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
		smallResultPage = caller.GetComponent(typeof(SmallGameResultHandler)) as SmallGameResultHandler;
		this.modeIndex = modeIndex;
		this.stage = stage;
	}

	public override void showPage( bool show )
	{
		base.showPage(show);
		if( show ) setCallerPause(true);
	}

	void setCallerPause( bool pause )
	{
		if( resultPage != null ) resultPage.setPause(pause);
		if( smallResultPage != null ) smallResultPage.setPause(pause);
	}

	public override void OnButtonClose()
	{
		showPage(false);
		setCallerPause(false);
		if( resultPage != null ) resultPage.checkUnlockPopUp();
		if( smallResultPage != null ) smallResultPage.checkUnlockPopUp();
	}
}
