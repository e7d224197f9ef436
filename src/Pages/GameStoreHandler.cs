using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

// The ammo store GameResultHandler.OnButtonBuyBullet opens in place of the result page; [0] closes
// it and shows the result page (resultObject) again.
public class GameStoreHandler : MonoBehaviour
{
	public GUITexture[] buttonTextures = new GUITexture[1];
	private CustomButton[] pageButtons;
	public GameObject resultObject;

	public virtual void Awake()
	{
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; i ++ ) pageButtons[i] = new CustomButton(buttonTextures[i]);
	}

	public virtual void showGameStore( bool show ) { gameObject.SetActiveRecursively(show); }

	public virtual void Update()
	{
		if( Utility.onBack_check() ) { OnButtonClose(); return; }
		if( Utility.onButtonFocused_check(pageButtons[0], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)
			&& Utility.onButtonClicked_check(pageButtons[0], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) )
			OnButtonClose();
	}

	public virtual void OnButtonClose()
	{
		showGameStore(false);
		if( resultObject != null ) ((GameResultHandler)resultObject.GetComponent(typeof(GameResultHandler))).showGameResult(true);
	}
}
