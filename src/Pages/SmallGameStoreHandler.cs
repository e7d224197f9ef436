using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The ammo store SmallGameResultHandler.OnButtonBuyBullet opens in place of the result page; [0]
// closes it and shows the result page (resultObject) again. IAPHandler pauses it while it shows.
public class SmallGameStoreHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	public GameObject resultObject;
	private bool isPause = false;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void showGameStore( bool show ) { gameObject.SetActiveRecursively(show); }

	// Sounds of the AudioDynamicObject beside this page, if any.
	public virtual void PlaySound( int idx )
	{
		AudioDynamicObject audio = GetComponent(typeof(AudioDynamicObject)) as AudioDynamicObject;
		if( audio != null ) audio.PlaySound(idx);
	}

	public virtual void setPause( bool pause ) { isPause = pause; }

	// Nothing on this page depends on a purchase.
	public virtual void setPurchaseWork() {}

	public virtual void Update()
	{
		if( isPause ) return;
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		if( Utility.onButtonFocused_check(pageButtons[0], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
			&& Utility.onButtonClicked_check(pageButtons[0], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) )
			OnButtonClose();
	}

	public virtual void OnButtonClose()
	{
		showGameStore(false);
		if( resultObject != null ) ((SmallGameResultHandler)resultObject.GetComponent(typeof(SmallGameResultHandler))).showGameResult(true);
	}
}
