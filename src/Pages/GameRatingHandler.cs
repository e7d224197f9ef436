using UnityEngine;

// The rating pop-up GameResultHandler opens after enough Campaign wins. While it shows the result
// page is paused; [0] closes it, clears the result page's isShowRatingPop and un-pauses it.
public class GameRatingHandler : GamePage
{
	private GameResultHandler resultPage;

	public virtual void setDisplayData( GameObject caller, OptionMode mode )
	{
		resultPage = caller.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
	}

	public override void showPage( bool show )
	{
		base.showPage(show);
		if( show && resultPage != null ) resultPage.setPause(true);
	}

	public override void OnButtonClose()
	{
		showPage(false);
		if( resultPage == null ) return;
		resultPage.isShowRatingPop = false;
		resultPage.setPause(false);
	}
}
