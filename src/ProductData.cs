/*
 * Drives one selectable product button in a shop list. Each frame it checks focus and click, and
 * reports focus to ProductMain by item index. On a click it plays sound 0 and passes the index and
 * ownership flag to OnButtonChoose.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.GUI;
using Paladin.Util;

[Serializable]
public class ProductData : MonoBehaviour
{
	public ProductMain mainScript;
	public GUITexture buttonTexture;
	public GUITexture haveTexture;

	public bool isHave;

	public Color color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
	public Color color_focus = ConstParameter.COLOR_NORMAL;
	public int itemIndex;

	private CustomButton button;

	public virtual void Start () {
		button = new CustomButton(buttonTexture);
	}

	public virtual void Update()
	{
		// Input is ignored while the main script's waitToContinueCnt is not zero, and the click
		// check runs only while the button is focused.
		if( mainScript != null )
			if( mainScript.waitToContinueCnt == 0 )
				if( Utility.onButtonFocused_check(button,
						color_focus, ConstParameter.COLOR_FOCUSED)) {
					mainScript.setUIFunctionFocused(itemIndex);

					if( Utility.onButtonClicked_check(button,
						ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED)) OnButtonChooseProduct();
				}
	}

	public virtual void OnButtonChooseProduct()
	{
		if( mainScript != null )
		{
			mainScript.PlaySound(0);
			mainScript.OnButtonChoose(itemIndex, isHave);
		}
	}

	public virtual void showHaveProduct()
	{
		if( haveTexture ) haveTexture.enabled = true;

		isHave = true;
		buttonTexture.color = color;
		// color_focus is the normal colour given to the focus check, so an owned item stays dimmed
		// when it is not focused.
		color_focus = color;
	}

	public virtual void Main () {}
}

[Serializable]
class ProductPos
{
	public Rect btnPos;
}
