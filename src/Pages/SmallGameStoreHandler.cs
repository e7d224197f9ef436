using UnityEngine;

// The ammo store SmallGameResultHandler.OnButtonBuyBullet opens in place of the result page; [0]
// closes it and shows the result page (resultObject) again. IAPHandler pauses it while it shows.
public class SmallGameStoreHandler : GamePage
{
	public GameObject resultObject;
	private bool isPause = false;

	public virtual void showGameStore( bool show ) { showPage(show); }

	// Sounds of the AudioDynamicObject beside this page, if any.
	public virtual void PlaySound( int idx )
	{
		AudioDynamicObject audio = GetComponent(typeof(AudioDynamicObject)) as AudioDynamicObject;
		if( audio != null ) audio.PlaySound(idx);
	}

	public virtual void setPause( bool pause ) { isPause = pause; }

	// Nothing on this page depends on a purchase.
	public virtual void setPurchaseWork() {}

	public override void Update()
	{
		if( !isPause ) base.Update();
	}

	public override void OnButtonClose()
	{
		showGameStore(false);
		if( resultObject != null ) ((SmallGameResultHandler)resultObject.GetComponent(typeof(SmallGameResultHandler))).showGameResult(true);
	}
}
