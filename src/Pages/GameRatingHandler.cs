using UnityEngine;

// The rating pop-up GameResultHandler opens after enough Campaign wins. While it shows the result
// page is paused; [0] closes it, clears the result page's isShowRatingPop and un-pauses it; [1] rates:
// opens the store review link (ConstInstance.webURL[3]), saves hasRatingBonus so the pop-up does not
// come back, and closes it as [0] does.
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

	public override void OnButton( int i )
	{
		Application.OpenURL(ConstInstance.webURL[3]);
		ConstInstance.hasRatingBonus = 1;
		ConstInstance.storeData(StoreDataType.Rating, true);
		OnButtonClose();
	}

	public override void OnButtonClose()
	{
		showPage(false);
		if( resultPage == null ) return;
		resultPage.isShowRatingPop = false;
		resultPage.setPause(false);
	}
}
