using UnityEngine;

// The ammo store GameResultHandler.OnButtonBuyBullet opens in place of the result page; [0] closes
// it and shows the result page (resultObject) again.
public class GameStoreHandler : GamePage
{
	public GameObject resultObject;

	public virtual void showGameStore( bool show ) { showPage(show); }

	public override void OnButtonClose()
	{
		showGameStore(false);
		if( resultObject != null ) ((GameResultHandler)resultObject.GetComponent(typeof(GameResultHandler))).showGameResult(true);
	}
}
